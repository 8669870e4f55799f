using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Aspose.Cells;
using B8VYxonXDH5hM8rfHAn;
using Encryption;
using EncryptedPackage;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    /// <summary>
    /// Password-protected packages. Nothing in the engine creates a PasswordVerifier or a
    /// PackageEncryptor, or reads the encryption header into their fields (neither has a
    /// constructor), so the verifier is handed the values such a reader would set, and its
    /// package is encrypted here with the framework's AES as its members decrypt it.
    /// </summary>
    public class EncryptionTests
    {
        private static readonly byte[] VerifierKey = { 0x9c, 0xf4, 0x8a, 0x5C, 0x42, 0x7a, 0xb8, 0x34 };
        private static readonly byte[] VerifierHashKey = { 0xf0, 0x88, 0x13, 0x1e, 0x6F, 0x4B, 0x30, 0x66 };
        private static readonly byte[] SecretKey = { 20, 110, 11, 231, 171, 172, 208, 214 };

        private static byte[] Sha1(params byte[][] parts)
        {
            MemoryStream all = new MemoryStream();
            foreach (byte[] part in parts)
            {
                all.Write(part, 0, part.Length);
            }
            return new SHA1Managed().ComputeHash(all.ToArray());
        }

        private static byte[] First16(byte[] data)
        {
            byte[] result = new byte[16];
            Array.Copy(data, result, 16);
            return result;
        }

        private static byte[] Encrypt(byte[] key, byte[] iv, byte[] plain)
        {
            RijndaelManaged aes = new RijndaelManaged { Mode = CipherMode.CBC, Padding = PaddingMode.Zeros, Key = key, IV = iv };
            return aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
        }

        private static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        // The verifier, its hash and the package key are encrypted under keys made from the
        // password hash; the package in 4096-byte segments, each with its own IV.
        private static PasswordVerifier Protected(byte[] passwordHash, byte[] package)
        {
            byte[] dataSalt = First16(Sha1(Encoding.ASCII.GetBytes("data salt")));
            byte[] verifier = First16(Sha1(Encoding.ASCII.GetBytes("verifier")));
            byte[] secret = First16(Sha1(Encoding.ASCII.GetBytes("secret")));
            byte[] iv = First16(Sha1(Encoding.ASCII.GetBytes("key salt")));
            MemoryStream stream = new MemoryStream();
            stream.Write(BitConverter.GetBytes((long)package.Length), 0, 8);
            for (int offset = 0, segment = 0; offset < package.Length; offset += 4096, segment++)
            {
                byte[] part = new byte[Math.Min(4096, package.Length - offset)];
                Array.Copy(package, offset, part, 0, part.Length);
                byte[] cipher = Encrypt(secret, First16(Sha1(dataSalt, BitConverter.GetBytes(segment))), part);
                stream.Write(cipher, 0, cipher.Length);
            }
            CacheStorage storage = new CacheStorage(Guid.Empty);
            storage.Add("EncryptedPackage", stream);
            byte[] verifierHash = new byte[32];
            Array.Copy(Sha1(verifier), verifierHash, 20);

            PasswordVerifier result = new PasswordVerifier();
            result.Salt = passwordHash;
            Set(result, "csm", new CompoundFileHolder(storage));
            Set(result, "iv", dataSalt);
            Set(result, "key_salt", iv);
            Set(result, "encrypted_verifier", Encrypt(First16(Sha1(passwordHash, VerifierKey)), iv, verifier));
            Set(result, "encrypted_verifier_hash", Encrypt(First16(Sha1(passwordHash, VerifierHashKey)), iv, verifierHash));
            Set(result, "encrypted_key", Encrypt(First16(Sha1(passwordHash, SecretKey)), iv, secret));
            return result;
        }

        // A package whose one part is stored plain, so that it spans two 4096-byte segments.
        private static byte[] Package(string text)
        {
            MemoryStream stream = new MemoryStream();
            using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry("xl/workbook.xml", CompressionLevel.NoCompression).Open()))
            {
                writer.Write(text);
            }
            return stream.ToArray();
        }

        [Fact]
        public void ProtectedPackage_OpensWithTheRightPasswordAndIsRefusedWithAWrongOne()
        {
            string text = "<workbook>" + new string('x', 5000) + "</workbook>";
            byte[] right = Sha1(Encoding.Unicode.GetBytes("secret password"));

            PasswordVerifier verifier = Protected(right, Package(text));
            Assert.True(verifier.CheckVerifier());
            ez.PackageArchive package = ez.PackageArchive.Open(verifier.DecryptPayload());
            using (StreamReader reader = new StreamReader(package.OpenEntry(package.GetEntry("xl/workbook.xml"))))
            {
                Assert.Equal(text, reader.ReadToEnd());
            }

            verifier.Salt = Sha1(Encoding.Unicode.GetBytes("wrong password"));
            Assert.False(verifier.CheckVerifier());
        }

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
