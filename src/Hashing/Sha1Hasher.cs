/*
 * Computes a SHA-1 digest of a byte array in one call. ComputeHash feeds the data to Update, which
 * compresses whole 64-byte blocks and keeps any tail in a buffer. Final pads that tail, appends
 * the bit length and writes the five state words out big-endian as 20 bytes. Reset then restores
 * the starting state so the same instance can hash again. The state, buffer, counters and word
 * schedule are instance fields, so one instance must not hash two inputs at once.
 */
using System;

namespace Hashing
{
	internal class Sha1Hasher
	{
		/// <summary>
		/// Five running 32-bit chaining values; every compressed block adds into them.
		/// </summary>
		private uint[] state;

		/// <summary>
		/// Counts bytes already compressed, in steps of 64; PadAndProcess adds the tail count to
		/// this to get the message length.
		/// </summary>
		private long processedLength;

		private byte[] buffer;

		private int bufferCount;

		/// <summary>
		/// Scratch schedule of 80 words, rebuilt for every block.
		/// </summary>
		private uint[] words;

		private byte[] hash;

		public Sha1Hasher()
		{
			state = new uint[5];
			buffer = new byte[64];
			words = new uint[80];
			Reset();
		}

		public byte[] ComputeHash(byte[] data)
		{
			if (data == null)
			{
				throw new ArgumentNullException("p_SourceData");
			}
			Update(data, 0, data.Length);
			hash = Final();
			Reset();
			return hash;
		}

		private void Update(byte[] data, int offset, int count)
		{
			if (bufferCount != 0)
			{
				// Input too short to complete the partial block is only appended, and nothing is
				// compressed.
				if (count < 64 - bufferCount)
				{
					Array.Copy(data, offset, buffer, bufferCount, count);
					bufferCount += count;
					return;
				}
				// Otherwise the buffer is topped up to 64 bytes and compressed first, and offset
				// and count move past the bytes used.
				int fill = 64 - bufferCount;
				Array.Copy(data, offset, buffer, bufferCount, fill);
				ProcessBlock(buffer, 0);
				bufferCount = 0;
				offset += fill;
				count -= fill;
			}
			// Whole blocks are compressed straight from the caller's array; for example, count 150
			// compresses blocks at 0 and 64, and the last 22 bytes go to the buffer.
			for (int i = 0; i < count - count % 64; i += 64)
			{
				ProcessBlock(data, offset + i);
			}
			if (count % 64 != 0)
			{
				Array.Copy(data, count - count % 64 + offset, buffer, 0, count % 64);
				bufferCount = count % 64;
			}
		}

		private byte[] Final()
		{
			byte[] array = new byte[20];
			PadAndProcess(buffer, 0, bufferCount);
			for (int i = 0; i < 5; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					// Each word goes out most significant byte first, so state[0] fills bytes 0 to
					// 3.
					array[i * 4 + j] = (byte)(state[i] >> 8 * (3 - j));
				}
			}
			return array;
		}

		private void Reset()
		{
			processedLength = 0L;
			bufferCount = 0;
			// Standard SHA-1 initial hash values.
			state[0] = 1732584193u;
			state[1] = 4023233417u;
			state[2] = 2562383102u;
			state[3] = 271733878u;
			state[4] = 3285377520u;
		}

		private void ProcessBlock(byte[] data, int offset)
		{
			// This is counted for every compressed block, including blocks taken from the buffer,
			// so PadAndProcess sees the full length.
			processedLength += 64L;
			for (int i = 0; i < 16; i++)
			{
				int index = offset + 4 * i;
				words[i] = (uint)data[index] << 24 | (uint)data[index + 1] << 16 | (uint)data[index + 2] << 8 | data[index + 3];
			}
			// Each later schedule word is the XOR of four earlier words, rotated left by 1.
			for (int j = 16; j < 80; j++)
			{
				uint mixed = words[j - 3] ^ words[j - 8] ^ words[j - 14] ^ words[j - 16];
				words[j] = mixed << 1 | mixed >> 31;
			}
			uint a = state[0];
			uint b = state[1];
			uint c = state[2];
			uint d = state[3];
			uint e = state[4];
			for (int round = 0; round < 80; round++)
			{
				uint f;
				uint k;
				if (round < 20)
				{
					f = ((c ^ d) & b) ^ d;
					k = 1518500249u;
				}
				else if (round < 40)
				{
					f = b ^ c ^ d;
					k = 1859775393u;
				}
				else if (round < 60)
				{
					f = (b & c) | (b & d) | (c & d);
					k = 2400959708u;
				}
				else
				{
					f = b ^ c ^ d;
					k = 3395469782u;
				}
				// Rotates a left by 5 and adds the round function, constant, e and scheduled word;
				// the other values shift down, with b rotated left by 30.
				uint next = (a << 5 | a >> 27) + f + k + e + words[round];
				e = d;
				d = c;
				c = b << 30 | b >> 2;
				b = a;
				a = next;
			}
			state[0] += a;
			state[1] += b;
			state[2] += c;
			state[3] += d;
			state[4] += e;
		}

		private void PadAndProcess(byte[] data, int offset, int count)
		{
			long total = processedLength + count;
			// Padding brings the length to 56 mod 64, which leaves 8 bytes for the length field; a
			// tail of 60 gives -4, then 60, and a 128-byte array of two blocks.
			int padding = 56 - (int)(total % 64);
			if (padding < 1)
			{
				padding += 64;
			}
			byte[] array = new byte[count + padding + 8];
			for (int i = 0; i < count; i++)
			{
				array[i] = data[i + offset];
			}
			// The 0x80 marker byte follows the data directly, so padding is always at least 1.
			array[count] = 128;
			for (int j = count + 1; j < count + padding; j++)
			{
				array[j] = 0;
			}
			// The length field counts bits, hence the shift by 3.
			long bitLength = total << 3;
			WriteBigEndianLength(bitLength, array, count + padding);
			ProcessBlock(array, 0);
			// Only a 128-byte array holds a second block.
			if (count + padding + 8 == 128)
			{
				ProcessBlock(array, 64);
			}
		}

		internal void WriteBigEndianLength(long value, byte[] target, int offset)
		{
			target[offset++] = (byte)(value >> 56);
			target[offset++] = (byte)(value >> 48);
			target[offset++] = (byte)(value >> 40);
			target[offset++] = (byte)(value >> 32);
			target[offset++] = (byte)(value >> 24);
			target[offset++] = (byte)(value >> 16);
			target[offset++] = (byte)(value >> 8);
			target[offset] = (byte)value;
		}
	}
}
