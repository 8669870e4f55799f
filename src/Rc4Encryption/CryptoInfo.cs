using System;
using System.Security.Cryptography;
using System.Text;

namespace Rc4Encryption
{
	/// <summary>
	/// The RC4 encryption data of a workbook: the salt, the encrypted verifier and its encrypted
	/// MD5 hash that the file keeps, and the key worked out from the password. The data is
	/// encrypted in blocks of 1024 bytes, each with its own key: the MD5 hash of the first five
	/// bytes of the password's key and the block's number.
	/// </summary>
	internal class CryptoInfo
	{
		private byte[] salt;
		private byte[] encryptedVerifier;
		private byte[] encryptedVerifierHash;
		private byte[] baseKey;

		/// <summary>
		/// Works out the key from the password and the salt and checks it against the verifier;
		/// a wrong password throws.
		/// </summary>
		internal CryptoInfo(string password, byte[] salt, byte[] verifier, byte[] verifierHash)
		{
			this.salt = salt;
			this.encryptedVerifier = verifier;
			this.encryptedVerifierHash = verifierHash;
			using (MD5 md5 = MD5.Create())
			{
				byte[] passwordHash = md5.ComputeHash(Encoding.Unicode.GetBytes(password));
				byte[] buffer = new byte[16 * (5 + salt.Length)];
				for (int i = 0; i < 16; i++)
				{
					Array.Copy(passwordHash, 0, buffer, i * (5 + salt.Length), 5);
					Array.Copy(salt, 0, buffer, i * (5 + salt.Length) + 5, salt.Length);
				}
				this.baseKey = new byte[5];
				Array.Copy(md5.ComputeHash(buffer), 0, this.baseKey, 0, 5);
			}
			byte[] both = new byte[verifier.Length + verifierHash.Length];
			Array.Copy(verifier, 0, both, 0, verifier.Length);
			Array.Copy(verifierHash, 0, both, verifier.Length, verifierHash.Length);
			byte[] plain = this.ip9ZaRLsu(both, 0, (ushort)both.Length, 0);
			byte[] check;
			using (MD5 md5 = MD5.Create())
			{
				check = md5.ComputeHash(plain, 0, verifier.Length);
			}
			for (int i = 0; i < check.Length && i < verifierHash.Length; i++)
			{
				if (check[i] != plain[verifier.Length + i])
				{
					throw new CryptographicException();
				}
			}
		}

		internal byte[] GetSalt()
		{
			return this.salt;
		}

		internal byte[] EncryptedVerifier
		{
			get { return this.encryptedVerifier; }
		}

		internal byte[] EncryptedVerifierHash
		{
			get { return this.encryptedVerifierHash; }
		}

		private byte[] GetBlockKey(int block)
		{
			byte[] buffer = new byte[9];
			Array.Copy(this.baseKey, 0, buffer, 0, 5);
			Array.Copy(BitConverter.GetBytes(block), 0, buffer, 5, 4);
			using (MD5 md5 = MD5.Create())
			{
				return md5.ComputeHash(buffer);
			}
		}

		/// <summary>
		/// Encrypts or decrypts (the same with RC4) count bytes of data from offset, which stand
		/// at the given position of the stream, and gives them back.
		/// </summary>
		internal byte[] ip9ZaRLsu(byte[] data, int offset, ushort count, uint position)
		{
			byte[] result = new byte[count];
			int done = 0;
			while (done < count)
			{
				long at = (long)position + done;
				int block = (int)(at / 1024);
				int skip = (int)(at % 1024);
				int n = Math.Min(count - done, 1024 - skip);
				Rc4(GetBlockKey(block), skip, data, offset + done, result, done, n);
				done += n;
			}
			return result;
		}

		/// <summary>
		/// RC4 with the key: skips the first skip bytes of the key stream, then XORs count bytes
		/// of source from sourceOffset into target at targetOffset.
		/// </summary>
		internal static void Rc4(byte[] key, int skip, byte[] source, int sourceOffset, byte[] target, int targetOffset, int count)
		{
			byte[] s = new byte[256];
			for (int i = 0; i < 256; i++)
			{
				s[i] = (byte)i;
			}
			for (int i = 0, j = 0; i < 256; i++)
			{
				j = (j + s[i] + key[i % key.Length]) & 0xFF;
				byte t = s[i];
				s[i] = s[j];
				s[j] = t;
			}
			int x = 0, y = 0;
			for (int k = 0; k < skip + count; k++)
			{
				x = (x + 1) & 0xFF;
				y = (y + s[x]) & 0xFF;
				byte t = s[x];
				s[x] = s[y];
				s[y] = t;
				if (k >= skip)
				{
					int index = k - skip;
					target[targetOffset + index] = (byte)(source[sourceOffset + index] ^ s[(s[x] + s[y]) & 0xFF]);
				}
			}
		}
	}
}
