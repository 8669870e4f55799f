using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Aspose.Cells;
using Encryption;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    /// <summary>
    /// Password-protected packages: opening reads an agile encrypted package through
    /// PasswordVerifier, a standard one through PackageEncryptor.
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
            new CompoundFiles.CompoundFileHolder(root).Save(file);
            byte[] bytes = file.ToArray();

            Assert.Throws<CellsException>(() => new Workbook(new MemoryStream(bytes), new LoadOptions { Password = "Secret" }));
            Assert.Throws<CellsException>(() => new Workbook(new MemoryStream(bytes)));
            Assert.Throws<NullReferenceException>(() => new Workbook(new MemoryStream(bytes), new LoadOptions { Password = "secret" }));
        }

        /// <summary>
        /// A package under standard encryption (version 3.2: AES-128, SHA-1) goes to the package
        /// encryptor, which derives its key only behind hidden flag 25040: behind it no cipher is
        /// made, and checking the password stops at the first block.
        /// </summary>
        [Fact]
        public void OpeningAStandardEncryptedPackageStopsAtTheKeyFlag()
        {
            MemoryStream info = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(info);
            foreach (int value in new[] { 0x00020003, 0x24, 34, 0x24, 0, 0x660E, 0x8004, 128, 0x18, 0, 0 })
            {
                writer.Write(value);
            }
            writer.Write(new byte[2]);
            writer.Write(16);
            writer.Write(new byte[32]);
            writer.Write(20);
            writer.Write(new byte[32]);
            CacheStorage root = new CacheStorage(Guid.Empty);
            root.Add("EncryptionInfo", new MemoryStream(info.ToArray()));
            root.Add("EncryptedPackage", new MemoryStream(new byte[24]));
            MemoryStream file = new MemoryStream();
            new CompoundFiles.CompoundFileHolder(root).Save(file);
            file.Position = 0;

            Assert.Throws<NullReferenceException>(() => new Workbook(file, new LoadOptions { Password = "secret" }));
        }
    }
}
