/*
 * Holds a byte array and an extended flag, with helpers that overwrite parts of the array and
 * write a block to a stream. The block is also kept as an int array, read back through GetWords.
 */
using System.IO;

namespace Padding
{
	internal class PaddingState
	{
		private bool extended;

		private byte[] data;

		private int[] words;

		internal PaddingState(byte[] source)
		{
			for (int i = 0; i < source.Length; i++)
			{
				// The flag is set if any byte lies between 129 and 191.
				if (source[i] > 128 && source[i] < 192)
				{
					extended = true;
					break;
				}
			}
			data = source;
		}

		internal void Prepare(int marker, int length, bool shortForm)
		{
			// Arrays shorter than 16 bytes are left untouched, because index 15 is written.
			if (data.Length >= 16)
			{
				if (data[3] == marker)
				{
					// ComputeOffset gives the length squared plus 10, so 36 becomes 1306, and the
					// cast keeps only the low byte.
					data[15] = (byte)ComputeOffset(length);
				}
				for (int i = 0; i < 10; i++)
				{
					data[i] = (byte)(shortForm ? 3 : 54);
				}
			}
		}

		internal int ComputeOffset(int value)
		{
			return value * value + 10;
		}

		internal bool WriteBlock(MemoryStream stream, byte[] block, int length)
		{
			if (length > 100)
			{
				// Lengths over 100 toggle the flag instead of setting it.
				extended = !extended;
			}
			if (stream != null && stream.CanWrite)
			{
				stream.Write(block, 0, block.Length);
			}
			words = new int[block.Length];
			for (int i = 0; i < block.Length; i++)
			{
				words[i] = block[i];
			}
			if (yBujJZ8PuBb2BX6RX1V.IntegrityChecker.smethod_3() == 48)
			{
				yBujJZ8PuBb2BX6RX1V.IntegrityChecker.smethod_4(255);
			}
			return block.Length == 65535;
		}

		internal bool IsExtended()
		{
			return extended;
		}

		internal void SetExtended(bool value)
		{
			extended = value;
		}

		internal int[] GetWords()
		{
			return words;
		}

		internal byte[] GetBytes()
		{
			return data;
		}
	}
}
