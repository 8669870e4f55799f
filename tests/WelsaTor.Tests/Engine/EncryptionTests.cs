using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Encryption;
using EncryptedPackage;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    /// <summary>
    /// Password-protected packages. Nothing in the engine creates a PasswordVerifier or a
    /// PackageEncryptor or reads an encryption header into their fields, so the password check
    /// and the encryptor are run as they stand.
    /// </summary>
    public class EncryptionTests
    {
        [Theory]
        [InlineData("SHA1", 0)]
        [InlineData("SHA512", 100)]
        public void PasswordHash_MatchesTheRightPasswordOnly(string algorithm, int spinCount)
        {
            byte[] salt = { 1, 2, 3, 4, 5, 6, 7, 8 };
            HashAlgorithm hash = HashAlgorithm.Create(algorithm);
            byte[] expected = hash.ComputeHash(Concat(salt, Encoding.Unicode.GetBytes("secret")));
            for (int i = 0; i < spinCount; i++)
            {
                expected = hash.ComputeHash(Concat(expected, BitConverter.GetBytes(i)));
            }

            Assert.True(PasswordVerifier.VerifyPassword("secret", algorithm, expected, salt, spinCount));
            Assert.False(PasswordVerifier.VerifyPassword("Secret", algorithm, expected, salt, spinCount));
            Assert.False(PasswordVerifier.VerifyPassword("secret", "MD5", expected, salt, spinCount));
        }

        private static byte[] Concat(byte[] a, byte[] b)
        {
            byte[] result = new byte[a.Length + b.Length];
            Array.Copy(a, result, a.Length);
            Array.Copy(b, 0, result, a.Length, b.Length);
            return result;
        }

        // The encryptor derives its key only behind hidden flag 25040: behind it no cipher is
        // made, and encrypting stops at the first block.
        [Fact]
        public void PackageEncryptor_MakesNoKeyBehindItsFlag()
        {
            Assert.Throws<NullReferenceException>(() => new PackageEncryptor().EncryptPayload(new MemoryStream(new byte[20])));
        }
    }
}
