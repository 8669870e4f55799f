using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Aspose.Cells;
using Encryption;
using EncryptedPackage;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    /// <summary>
    /// Password-protected packages. Opening reads an encrypted package through PasswordVerifier;
    /// nothing in the engine creates a PackageEncryptor or reads an encryption header into its
    /// fields, so the encryptor is run as it stands.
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

        /// <summary>
        /// A compound file that holds a package encrypted as [MS-OFFCRYPTO] describes (agile:
        /// SHA-1, AES-128, 100000 spins; password "secret", key encryptor salt 00..0F, key data
        /// salt 10..1F, key 20..2F; the package is a zip of one entry, hello.txt). A wrong or
        /// missing password is refused; the right one decrypts the package, which goes to the
        /// package reader and stops at its missing relationships part.
        /// </summary>
        [Fact]
        public void OpeningAnEncryptedPackageChecksThePassword()
        {
            string info = "<encryption xmlns=\"http://schemas.microsoft.com/office/2006/encryption\" xmlns:p=\"http://schemas.microsoft.com/office/2006/keyEncryptor/password\">"
                + "<keyData saltValue=\"EBESExQVFhcYGRobHB0eHw==\"/><keyEncryptors><keyEncryptor><p:encryptedKey spinCount=\"100000\" saltValue=\"AAECAwQFBgcICQoLDA0ODw==\""
                + " encryptedVerifierHashInput=\"/U8E2m4ZbPVLbrSiZ0PKXQ==\" encryptedVerifierHashValue=\"ug2ZtvwqRqtviQDurLsamfsoPDosrcabfCvg/EKXTSY=\""
                + " encryptedKeyValue=\"xcPFaVRPUj3GI7uWsWDvbg==\"/></keyEncryptor></keyEncryptors></encryption>";
            CacheStorage root = new CacheStorage(Guid.Empty);
            root.Add("EncryptionInfo", new MemoryStream(Concat(new byte[] { 4, 0, 4, 0, 0x40, 0, 0, 0 }, Encoding.UTF8.GetBytes(info))));
            root.Add("EncryptedPackage", new MemoryStream(Convert.FromBase64String("fwAAAAAAAADZ7OCdv0dTOupaHC2r2YK52ePryJDXjlUZT30emUWAhnOKLUhxTjd+gc1qggu4"
                + "Z7tLvXBLG6Bnaw6xfTKvulv/UMb0Xgpru3PNHXvY4PZWDTwwfr4Bef73nFtM+jj0gqwqmmsyNJnfwBZH7E5/4cATgcXCQ/yy3sOKIvek4sUcPw==")));
            MemoryStream file = new MemoryStream();
            new B8VYxonXDH5hM8rfHAn.CompoundFileHolder(root).Save(file);
            byte[] bytes = file.ToArray();

            Assert.Throws<CellsException>(() => new Workbook(new MemoryStream(bytes), new LoadOptions { Password = "Secret" }));
            Assert.Throws<CellsException>(() => new Workbook(new MemoryStream(bytes)));
            Assert.Throws<NullReferenceException>(() => new Workbook(new MemoryStream(bytes), new LoadOptions { Password = "secret" }));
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
