namespace Cryptography
{
	internal partial class AesCipher
	{
		/// <summary>
		/// The AES key lengths that the cipher takes: 128, 192 or 256 bits.
		/// </summary>
		internal enum CipherKeySize
		{
			Aes128,
			Aes192,
			Aes256
		}
	}
}
