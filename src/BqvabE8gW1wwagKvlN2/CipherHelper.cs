namespace BqvabE8gW1wwagKvlN2
{
	/// <summary>
	/// Block conversions and padding of the public-key signature check.
	/// </summary>
	internal static class CipherHelper
	{
		/// <summary>
		/// The signature as a block of its own, so that changes to the block leave the caller's
		/// bytes as they were.
		/// </summary>
		internal static byte[] yncNhKjth(byte[] signature)
		{
			return (byte[])signature.Clone();
		}

		/// <summary>
		/// Runs the block through the public-key transform.
		/// </summary>
		internal static byte[] HZTuntEqm(KeyPairs.DualKeyTransform transform, byte[] block)
		{
			return transform.Transform(block);
		}

		/// <summary>
		/// Puts back the leading zero bytes that the transform drops, so that the block is length
		/// bytes long; a block of that length or longer is copied as it is.
		/// </summary>
		internal static byte[] jqeZhmqaS(byte[] block, int length)
		{
			if (block.Length >= length)
			{
				return (byte[])block.Clone();
			}
			byte[] result = new byte[length];
			System.Array.Copy(block, 0, result, length - block.Length, block.Length);
			return result;
		}
	}
}
