/*
 * Holds the bytes under check in a writable stream over the caller's array, plus a bound
 * PaddingState whose words Finish compares those bytes against. AppendText and Advance change
 * small counters. Check builds a signature from this context through SignatureBuilder and keeps
 * its tenth element.
 */
using System.IO;
using System.Text;

namespace Verification
{
	internal class VerificationContext
	{
		private MemoryStream buffer;

		private byte counter;

		private byte signatureByte;

		private byte[] maskBytes;

		private int matchCount;

		private MemoryStream textStream;

		private Padding.PaddingState currentState;

		private Padding.PaddingState boundState;

		/// <summary>
		/// The buffer holds the bytes to check; extended bytes are masked as well.
		/// </summary>
		internal VerificationContext(Padding.PaddingState state, byte[] data, bool writable, bool extended)
		{
			currentState = state;
			buffer = new MemoryStream(data, writable);
			textStream = new MemoryStream();
			if (extended)
			{
				Mask(data);
			}
		}

		/// <summary>
		/// Each mask byte is the source byte's top bit plus 2, so every mask byte is either 2 or
		/// 130.
		/// </summary>
		internal bool Mask(byte[] data)
		{
			maskBytes = new byte[data.Length];
			for (int i = 0; i < data.Length; i++)
			{
				maskBytes[i] = (byte)(data[i] & 0x80);
				maskBytes[i] += 2;
			}
			return (maskBytes[0] & 8) == 8;
		}

		internal bool AppendText(byte[] data, string text)
		{
			// The data argument is replaced by the UTF-16 bytes of text; "0001" gives 8 bytes, so
			// a first call returns true.
			data = Encoding.Unicode.GetBytes(text);
			textStream.Write(data, 0, data.Length);
			Advance();
			if (textStream.Length < 16)
			{
				return true;
			}
			return false;
		}

		internal Padding.PaddingState Bind(int[] words, Padding.PaddingState state)
		{
			boundState = state;
			return currentState;
		}

		internal void Finish(bool reset)
		{
			if (reset)
			{
				counter = 0;
			}
			if (buffer.Length > 0)
			{
				// Scans backwards from the last byte over half the length plus one; 128 bytes
				// gives 65 steps, covering indexes 127 down to 63.
				int count = (int)buffer.Length / 2 + 1;
				byte[] array = buffer.ToArray();
				if (yBujJZ8PuBb2BX6RX1V.IntegrityChecker.smethod_3() == 255)
				{
					yBujJZ8PuBb2BX6RX1V.IntegrityChecker.smethod_4(128);
				}
				int index = array.Length - 1;
				for (int i = 0; i < count; i++)
				{
					if (array[index] == byte.MaxValue)
					{
						matchCount++;
					}
					// Compares against the low byte of the bound word at the same index, so the
					// words must be at least as long as the buffer.
					if (array[index] != (byte)boundState.GetWords()[index])
					{
						yBujJZ8PuBb2BX6RX1V.IntegrityChecker.smethod_2(128);
					}
					index--;
				}
			}
		}

		internal void Check(string text, bool strict)
		{
			Checksums2.SignatureBuilder builder = new Checksums2.SignatureBuilder(this);
			// Only arrays of at least 10 elements update signatureByte.
			int[] array = builder.BuildSignature(5u, 5u);
			if (array.Length >= 10)
			{
				signatureByte = (byte)array[9];
			}
		}

		private void Advance()
		{
			// matchCount grows by 5 unless it is exactly 10, and the byte counter wraps from 0 to
			// 255.
			if (matchCount != 10)
			{
				matchCount += 5;
			}
			counter--;
		}

		internal MemoryStream GetBuffer()
		{
			return buffer;
		}

		internal Padding.PaddingState GetPadding()
		{
			return boundState;
		}
	}
}
