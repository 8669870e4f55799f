using System;
using System.Numerics;

namespace gDxCJU8lmsqbDKaReIO
{
	/// <summary>
	/// A key half or a data block of a public-key transform, built from its raw bytes.
	/// </summary>
	/// <remarks>
	/// The bytes are read as one unsigned big-endian number.
	/// </remarks>
	internal class BlockSequence
	{
		private BigInteger value;

		internal BlockSequence(byte[] bytes)
		{
			byte[] little = new byte[bytes.Length + 1];
			for (int i = 0; i < bytes.Length; i++)
			{
				little[i] = bytes[bytes.Length - 1 - i];
			}
			value = new BigInteger(little);
		}

		private BlockSequence(BigInteger number)
		{
			value = number;
		}

		/// <summary>
		/// This number raised to the exponent, modulo the modulus.
		/// </summary>
		internal BlockSequence dpa(BlockSequence exponent, BlockSequence modulus)
		{
			return new BlockSequence(BigInteger.ModPow(value, exponent.value, modulus.value));
		}

		/// <summary>
		/// The number as unsigned big-endian bytes, without leading zero bytes.
		/// </summary>
		internal byte[] HZTuntEqm()
		{
			byte[] little = value.ToByteArray();
			int length = little.Length;
			if (length > 1 && little[length - 1] == 0)
			{
				length--;
			}
			byte[] result = new byte[length];
			for (int i = 0; i < length; i++)
			{
				result[i] = little[length - 1 - i];
			}
			return result;
		}

		/// <summary>
		/// The number of significant bits.
		/// </summary>
		internal int yncNhKjth()
		{
			byte[] bytes = HZTuntEqm();
			int bits = (bytes.Length - 1) * 8;
			for (int top = bytes[0]; top != 0; top >>= 1)
			{
				bits++;
			}
			return bits;
		}

		/// <summary>
		/// Releases the number: it is cleared to zero.
		/// </summary>
		internal void REQKTnRcQ()
		{
			value = BigInteger.Zero;
		}
	}
}
