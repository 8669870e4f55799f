using System.Security.Cryptography;
using System.IO;

namespace Cryptography
{
	internal partial class AesCipher
	{
		private System.Security.Cryptography.ICryptoTransform decryptor;

		private System.Security.Cryptography.ICryptoTransform encryptor;

		private System.Security.Cryptography.RijndaelManaged rijndael;

		/// <summary>
		/// Padding is off, so every input handed to this cipher must already be a whole number of
		/// 16-byte blocks.
		/// </summary>
		public AesCipher(CipherKeySize keySize, byte[] key, CipherMode mode)
		{
			Runtime3.Bootstrap.Initialize();
			rijndael = new System.Security.Cryptography.RijndaelManaged();
			rijndael.Padding = PaddingMode.None;
			rijndael.Mode = mode;
			int ivLength = 0;
			// The zero IV is sized from the key length, not the block size: 16, 24 or 32 bytes. An
			// unlisted key size leaves the IV empty.
			switch (keySize)
			{
				case CipherKeySize.Aes128:
					ivLength = 16;
					break;
				case CipherKeySize.Aes192:
					ivLength = 24;
					break;
				case CipherKeySize.Aes256:
					ivLength = 32;
					break;
			}
			decryptor = this.rijndael.CreateDecryptor(key, new byte[ivLength]);
			encryptor = this.rijndael.CreateEncryptor(key, new byte[ivLength]);
		}

		/// <summary>
		/// Output is wrapped in a fixed-size stream, so it must be at least input.Length bytes;
		/// input and output may be the same array.
		/// </summary>
		public void EncryptBlock(byte[] input, byte[] output)
		{
			MemoryStream stream = new MemoryStream(output);
			System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(stream, encryptor, CryptoStreamMode.Write);
			cryptoStream.Write(input, 0, input.Length);
			cryptoStream.Close();
		}

		public void DecryptBlock(byte[] input, byte[] output)
		{
			MemoryStream stream = new MemoryStream(input);
			System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(stream, decryptor, CryptoStreamMode.Read);
			// Reads input.Length bytes, so output must be at least as long as input.
			cryptoStream.Read(output, 0, input.Length);
			cryptoStream.Close();
		}
	}
}
