using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace EncryptedPackage
{
	internal class PackageEncryptor
	{
		public byte[] derivedHash;

		private byte[] hashedPassword;

		private uint providerType;

		private uint headerFlags;

		private uint keySize;

		private uint algorithmId;

		private byte[] encryptedVerifier;

		private byte[] encryptedVerifierHash;

		private byte[] password;

		private byte[] salt;

		private byte[] key;

		private Cryptography.AesCipher cipher;

		private System.Security.Cryptography.SHA1 sha1;

		/// <summary>
		/// Reads the standard encryption info of a package ([MS-OFFCRYPTO] 2.3.4.5: the version,
		/// flags and header size; the header's flags, algorithm, key size and provider; then the
		/// verifier's salt, encrypted verifier and encrypted verifier hash) and hashes the
		/// password with the salt.
		/// </summary>
		internal PackageEncryptor(byte[] info, string password)
		{
			BinaryReader reader = new BinaryReader(new MemoryStream(info));
			reader.BaseStream.Position = 8;
			int headerSize = reader.ReadInt32();
			long verifierStart = reader.BaseStream.Position + headerSize;
			this.headerFlags = reader.ReadUInt32();
			reader.ReadUInt32();
			this.algorithmId = reader.ReadUInt32();
			reader.ReadUInt32();
			this.keySize = reader.ReadUInt32();
			this.providerType = reader.ReadUInt32();
			reader.BaseStream.Position = verifierStart;
			this.salt = reader.ReadBytes(reader.ReadInt32());
			this.encryptedVerifier = reader.ReadBytes(16);
			reader.ReadInt32();
			this.encryptedVerifierHash = reader.ReadBytes(32);
			this.sha1 = new SHA1CryptoServiceProvider();
			this.password = Encoding.Unicode.GetBytes(password ?? "");
			this.hashedPassword = this.HashPassword(this.password, this.salt);
		}

		/// <summary>
		/// Turns a 20-byte password hash into the cipher key. The hash, zero-padded to 24 bytes, is
		/// hashed again and XORed into a 64-byte 0x36 block and a 64-byte 0x5C block; the two SHA-1
		/// results give 40 bytes, of which the first 16, 24 or 32 become the key.
		/// </summary>
		private void DeriveKey(byte[] passwordHash)
		{
			if (Resources2.FeatureFlags.iew(25040))
			{
				byte[] hash = new byte[20];
				byte[] paddedHash = new byte[24];
				Array.Copy(passwordHash, 0, paddedHash, 0, passwordHash.Length);
				System.Security.Cryptography.SHA1 sha = new System.Security.Cryptography.SHA1CryptoServiceProvider();
				hash = sha.ComputeHash(paddedHash);
				byte[] innerBlock = new byte[64];
				for (int i = 0; i < 64; i++)
				{
					innerBlock[i] = 54;
				}
				for (int j = 0; j < 20; j++)
				{
					innerBlock[j] ^= hash[j];
				}
				byte[] outerBlock = new byte[64];
				for (int k = 0; k < 64; k++)
				{
					outerBlock[k] = 92;
				}
				for (int l = 0; l < 20; l++)
				{
					outerBlock[l] ^= hash[l];
				}
				byte[] keyBytes = new byte[40];
				Array.Copy(sha.ComputeHash(innerBlock), 0, keyBytes, 0, 20);
				Array.Copy(sha.ComputeHash(outerBlock), 0, keyBytes, 20, 20);
				uint algId = this.algorithmId;
				// 26126, 26127 and 26128 select 128, 192 and 256-bit keys; any other id leaves key
				// and cipher unchanged.
				if (algId != 26126U)
				{
					if (algId != 26127U)
					{
						if (algId == 26128U)
						{
							this.key = new byte[32];
							Array.Copy(keyBytes, 0, this.key, 0, 32);
							this.cipher = new Cryptography.AesCipher(Cryptography.AesCipher.CipherKeySize.Aes256, this.key, CipherMode.ECB);
						}
					}
					else
					{
						this.key = new byte[24];
						Array.Copy(keyBytes, 0, this.key, 0, 24);
						this.cipher = new Cryptography.AesCipher(Cryptography.AesCipher.CipherKeySize.Aes192, this.key, CipherMode.ECB);
					}
				}
				else
				{
					this.key = new byte[16];
					Array.Copy(keyBytes, 0, this.key, 0, 16);
					this.cipher = new Cryptography.AesCipher(Cryptography.AesCipher.CipherKeySize.Aes128, this.key, CipherMode.ECB);
				}
				return;
			}
		}

		public bool VerifyPassword()
		{
			this.DeriveKey(this.hashedPassword);
			byte[] verifier = new byte[16];
			// The verifier is one 16-byte block; its SHA-1 must match the decrypted verifier hash.
			this.cipher.DecryptBlock(this.encryptedVerifier, verifier);
			byte[] verifierHash = this.sha1.ComputeHash(verifier);
			this.cipher.DecryptBlock(this.encryptedVerifierHash, this.encryptedVerifierHash);
			// Only the first 14 of the 20 hash bytes are compared.
			for (int i = 0; i < 14; i++)
			{
				if (this.encryptedVerifierHash[i] != verifierHash[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Salt is hashed before the password, then 50000 rounds each hash the 4-byte little-endian
		/// counter followed by the previous 20-byte hash; e.g. round 1 hashes 01 00 00 00 plus the
		/// round-0 hash.
		/// </summary>
		private byte[] HashPassword(byte[] passwordBytes, byte[] saltBytes)
		{
			byte[] counter = null;
			byte[] buffer = null;
			uint round = 0U;
			if (!Resources2.FeatureFlags.iew(25044))
			{
				buffer = new byte[passwordBytes.Length + saltBytes.Length];
				Array.Copy(saltBytes, 0, buffer, 0, saltBytes.Length);
				Array.Copy(passwordBytes, 0, buffer, saltBytes.Length, passwordBytes.Length);
				this.derivedHash = this.sha1.ComputeHash(buffer);
				buffer = new byte[24];
				counter = new byte[4];
				round = 0U;
			}
			for (; round < 50000U; round++)
			{
				counter = BitConverter.GetBytes(round);
				Array.Copy(counter, 0, buffer, 0, 4);
				Array.Copy(this.derivedHash, 0, buffer, 4, 20);
				this.derivedHash = this.sha1.ComputeHash(buffer);
			}
			return this.derivedHash;
		}

		public MemoryStream DecryptStream(MemoryStream encrypted)
		{
			BinaryReader binaryReader = null;
			MemoryStream memoryStream = null;
			BinaryWriter binaryWriter = null;
			byte[] block = null;
			int blockIndex = 0;
			long size = -1L;
			bool skipRead = Resources2.FeatureFlags.iew(25048);
			if (!skipRead)
			{
				this.DeriveKey(this.hashedPassword);
				binaryReader = new BinaryReader(encrypted);
				// Capacity rounds the length up to whole blocks: 33 bytes give 48.
				memoryStream = new MemoryStream((int)((encrypted.Length + 15L) / 16L) * 16);
				binaryWriter = new BinaryWriter(memoryStream);
				// The first 8 bytes hold the package's size, read before the blocks.
				binaryReader.BaseStream.Seek(0L, SeekOrigin.Begin);
				size = binaryReader.ReadInt64();
				block = new byte[16];
				blockIndex = 0;
			}
			// The block count comes from the full stream length, prefix included, so the final
			// read may return fewer than 16 bytes and leave stale bytes in the buffer.
			while (skipRead || blockIndex < (encrypted.Length + 15L) / 16L)
			{
				if (!skipRead)
				{
					binaryReader.Read(block, 0, 16);
				}
				skipRead = false;
				this.cipher.DecryptBlock(block, block);
				binaryWriter.Write(block);
				blockIndex++;
			}
			binaryReader.Close();
			// The padding of the last block is cut off at the stored size.
			if (size >= 0L && size < memoryStream.Length)
				memoryStream.SetLength(size);
			memoryStream.Seek(0L, SeekOrigin.Begin);
			return memoryStream;
		}

		public MemoryStream BuildEncryptionInfo()
		{
			MemoryStream output = null;
			BinaryWriter bw = null;
			byte[] value;
			byte[] data = null;
			if (!Resources2.FeatureFlags.iew(25052))
			{
				// Writes the header: version and flags, algorithm id, provider type, provider
				// name, salt, encrypted verifier and its encrypted hash.
				output = new MemoryStream(248);
				bw = new BinaryWriter(output);
				value = new byte[16];
				value[0] = 3;
				value[2] = 2;
				value[4] = 36;
				value[8] = 164;
				value[12] = 36;
				bw.Write(value);
				value = new byte[16];
				value[4] = (byte)(this.algorithmId & 255U);
				value[5] = (byte)((this.algorithmId & 65280U) >> 8);
				value[8] = 4;
				value[9] = 128;
				value[12] = 128;
				bw.Write(value);
				value = new byte[16];
				value[0] = (byte)(this.providerType & 255U);
				bw.Write(value, 0, 12);
				value = new byte[16];
				bw.Write(Encoding.Unicode.GetBytes(Resources2.FeatureFlags.IUuZohKNx(720244)));
				this.hashedPassword = this.HashPassword(this.password, this.salt);
				data = new byte[]
				{
					0,
					17,
					17,
					34,
					34,
					50,
					51,
					67,
					68,
					84,
					85,
					69,
					36,
					60,
					68,
					4
				};
			}
			value = new byte[4];
			value[0] = 16;
			bw.Write(value, 0, 4);
			bw.Write(this.salt);
			// The 20-byte verifier hash is padded to 32 so it encrypts as two whole blocks.
			this.encryptedVerifierHash = new byte[32];
			Array.Copy(this.sha1.ComputeHash(data), this.encryptedVerifierHash, 20);
			// The key is derived only after HashPassword has run, so it uses the current salt and
			// password.
			this.DeriveKey(this.hashedPassword);
			this.cipher.EncryptBlock(data, data);
			bw.Write(data);
			value = new byte[4];
			value[0] = 20;
			bw.Write(value, 0, 4);
			byte[] half = new byte[16];
			Array.Copy(this.encryptedVerifierHash, half, 16);
			this.cipher.EncryptBlock(half, half);
			Array.Copy(half, this.encryptedVerifierHash, 16);
			Array.Copy(this.encryptedVerifierHash, 16, half, 0, 16);
			this.cipher.EncryptBlock(half, half);
			Array.Copy(half, 0, this.encryptedVerifierHash, 16, 16);
			bw.Write(this.encryptedVerifierHash);
			bw.Seek(0, SeekOrigin.Begin);
			return output;
		}

		public MemoryStream EncryptPayload(MemoryStream plain)
		{
			BinaryReader binaryReader = null;
			MemoryStream memoryStream = null;
			BinaryWriter binaryWriter = null;
			byte[] block;
			if (!Resources2.FeatureFlags.iew(25056))
			{
				this.DeriveKey(this.hashedPassword);
				binaryReader = new BinaryReader(plain);
				// The 8-byte prefix stores the plain length in its low 4 bytes; the capacity only
				// pre-sizes the stream and grows when a partial last block is written.
				memoryStream = new MemoryStream((int)(plain.Length / 16L) * 16 + 8);
				binaryWriter = new BinaryWriter(memoryStream);
				block = new byte[8];
				block[0] = (byte)(plain.Length & 255L);
				block[1] = (byte)((plain.Length & 65280L) >> 8);
				block[2] = (byte)((plain.Length & 16711680L) >> 16);
				block[3] = (byte)((plain.Length & 4278190080L) >> 24);
				binaryWriter.Write(block);
			}
			for (int i = 0; i < (plain.Length + 15L) / 16L; i++)
			{
				block = new byte[16];
				binaryReader.Read(block, 0, 16);
				this.cipher.EncryptBlock(block, block);
				binaryWriter.Write(block);
			}
			binaryReader.Close();
			memoryStream.Seek(0L, SeekOrigin.Begin);
			return memoryStream;
		}
	}
}
