using System;
using System.Security.Cryptography;
using System.Text;

namespace StandardEncryption
{
	/// <summary>
	/// The standard (CryptoAPI RC4) encryption data of a workbook: the provider, the key size,
	/// the salt, the encrypted verifier and its encrypted SHA-1 hash, and the key worked out from
	/// the password. Each block of data has its own key: the SHA-1 hash of the password's hash and
	/// the block's number, cut to the key size.
	/// </summary>
	internal class CompoundRecordData
	{
		private byte[] passwordHash;

		// The key of the block the cipher last used, kept for the next bytes of the same block;
		// wE7ZXFBjF drops it before the next stream.
		private int block;
		private byte[] blockKey;

		internal string CspName;
		internal uint ProviderType;
		internal uint KeySize;
		internal byte[] Salt;
		internal byte[] EncryptedVerifier;
		internal byte[] EncryptedVerifierHash;

		internal CompoundRecordData(string password, byte[] salt, string providerName, uint providerType, uint flags, uint hashAlgorithmId, uint algorithmId, uint keyBits)
		{
			this.Salt = salt;
			this.CspName = providerName == null ? "" : providerName.TrimEnd('\0');
			this.ProviderType = providerType;
			// A key size of 0 stands for 40 bits.
			this.KeySize = keyBits == 0 ? 40 : keyBits;
			byte[] passwordBytes = Encoding.Unicode.GetBytes(password);
			byte[] buffer = new byte[salt.Length + passwordBytes.Length];
			Array.Copy(salt, 0, buffer, 0, salt.Length);
			Array.Copy(passwordBytes, 0, buffer, salt.Length, passwordBytes.Length);
			using (SHA1 sha1 = SHA1.Create())
			{
				this.passwordHash = sha1.ComputeHash(buffer);
			}
		}

		/// <summary>
		/// New encryption data for saving with the password: a random salt and verifier, the key
		/// size asked for (128 bits when none is), the RSA full provider type and the RC4 and
		/// SHA-1 algorithms. The provider's name is not kept in the sources, so it is left empty
		/// and the system picks the provider of that type.
		/// </summary>
		internal static CompoundRecordData FfMNBpVy3(string password, Aspose.Cells.EncryptionType type, int keyLength)
		{
			byte[] salt = new byte[16];
			byte[] verifier = new byte[16];
			using (RandomNumberGenerator random = RandomNumberGenerator.Create())
			{
				random.GetBytes(salt);
				random.GetBytes(verifier);
			}
			CompoundRecordData data = new CompoundRecordData(password, salt, "", 1, 4, 0x8004, 0x6801, (uint)(keyLength > 0 ? keyLength : 128));
			byte[] hash;
			using (SHA1 sha1 = SHA1.Create())
			{
				hash = sha1.ComputeHash(verifier);
			}
			byte[] both = new byte[verifier.Length + hash.Length];
			Array.Copy(verifier, 0, both, 0, verifier.Length);
			Array.Copy(hash, 0, both, verifier.Length, hash.Length);
			byte[] encrypted = new byte[both.Length];
			Rc4Encryption.CryptoInfo.Rc4(data.GetBlockKey(0), 0, both, 0, encrypted, 0, both.Length);
			data.EncryptedVerifier = new byte[verifier.Length];
			data.EncryptedVerifierHash = new byte[hash.Length];
			Array.Copy(encrypted, 0, data.EncryptedVerifier, 0, verifier.Length);
			Array.Copy(encrypted, verifier.Length, data.EncryptedVerifierHash, 0, hash.Length);
			return data;
		}

		/// <summary>
		/// The key of a block: the first KeySize bits of the hash of the password's hash and the
		/// block number; a 40-bit key is filled up to 128 bits with zeros.
		/// </summary>
		private byte[] GetBlockKey(int blockNumber)
		{
			byte[] buffer = new byte[this.passwordHash.Length + 4];
			Array.Copy(this.passwordHash, 0, buffer, 0, this.passwordHash.Length);
			Array.Copy(BitConverter.GetBytes(blockNumber), 0, buffer, this.passwordHash.Length, 4);
			byte[] hash;
			using (SHA1 sha1 = SHA1.Create())
			{
				hash = sha1.ComputeHash(buffer);
			}
			int length = (int)Math.Min(this.KeySize / 8, (uint)hash.Length);
			byte[] key = new byte[this.KeySize == 40 ? 16 : length];
			Array.Copy(hash, 0, key, 0, length);
			return key;
		}

		/// <summary>
		/// Whether the password opens the verifier that the file keeps: the verifier and its hash
		/// are decrypted with the first block's key and the hash is checked.
		/// </summary>
		internal bool ORb9BsWip(byte[] encryptedVerifier, byte[] encryptedVerifierHash)
		{
			byte[] both = new byte[encryptedVerifier.Length + encryptedVerifierHash.Length];
			Array.Copy(encryptedVerifier, 0, both, 0, encryptedVerifier.Length);
			Array.Copy(encryptedVerifierHash, 0, both, encryptedVerifier.Length, encryptedVerifierHash.Length);
			byte[] plain = new byte[both.Length];
			Rc4Encryption.CryptoInfo.Rc4(GetBlockKey(0), 0, both, 0, plain, 0, both.Length);
			byte[] hash;
			using (SHA1 sha1 = SHA1.Create())
			{
				hash = sha1.ComputeHash(plain, 0, encryptedVerifier.Length);
			}
			for (int i = 0; i < hash.Length && i < encryptedVerifierHash.Length; i++)
			{
				if (hash[i] != plain[encryptedVerifier.Length + i])
				{
					return false;
				}
			}
			this.EncryptedVerifier = encryptedVerifier;
			this.EncryptedVerifierHash = encryptedVerifierHash;
			return true;
		}

		/// <summary>
		/// Encrypts or decrypts (the same with RC4) count bytes of data from offset, which stand
		/// at the given position of the stream, and gives them back; a new block, with its own
		/// key, starts every 1024 bytes of the stream.
		/// </summary>
		internal byte[] ip9ZaRLsu(byte[] data, int offset, ushort count, uint position)
		{
			byte[] result = new byte[count];
			int done = 0;
			while (done < count)
			{
				long at = (long)position + done;
				int blockNumber = (int)(at / 1024);
				int skip = (int)(at % 1024);
				int n = Math.Min(count - done, 1024 - skip);
				if (blockNumber != this.block || this.blockKey == null)
				{
					this.block = blockNumber;
					this.blockKey = GetBlockKey(blockNumber);
				}
				Rc4Encryption.CryptoInfo.Rc4(this.blockKey, skip, data, offset + done, result, done, n);
				done += n;
			}
			return result;
		}

		/// <summary>
		/// Starts the cipher again from the first block for the next stream, dropping the kept
		/// block key.
		/// </summary>
		internal void wE7ZXFBjF()
		{
			this.block = 0;
			this.blockKey = null;
		}
	}
}
