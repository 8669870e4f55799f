/*
 * Writes numbers and raw byte runs to a wrapped stream, converting each number with BitConverter
 * and passing the resulting bytes straight to Stream.Write; GetPosition and SeekTo expose the
 * stream's absolute offset.
 */
namespace BiffStreams
{
	using Runtime3;
	using System;
	using System.IO;

	internal class LittleEndianWriter
	{
		protected Stream stream;
		/// <summary>
		/// Holds the bytes of the last converted number; each numeric write replaces it.
		/// </summary>
		protected byte[] buffer;

		internal LittleEndianWriter(Stream stream)
		{
			Bootstrap.Initialize();
			this.stream = stream;
		}

		internal Stream GetStream()
		{
			return this.stream;
		}

		/// <summary>
		/// Writes the first count bytes of data, always starting at index 0.
		/// </summary>
		internal void WriteBytes(byte[] data, int count)
		{
			this.stream.Write(data, 0, count);
		}

		internal void WriteBytesSegment(byte[] data, int offset, int count)
		{
			this.stream.Write(data, offset, count);
		}

		internal void WriteAllBytes(byte[] data)
		{
			this.stream.Write(data, 0, data.Length);
		}

		internal void WriteByte(byte value)
		{
			this.stream.WriteByte(value);
		}

		internal void WriteUInt32(uint value)
		{
			this.buffer = BitConverter.GetBytes(value);
			this.WriteAllBytes(this.buffer);
		}

		internal void WriteInt32(int value)
		{
			this.buffer = BitConverter.GetBytes(value);
			this.WriteAllBytes(this.buffer);
		}

		internal void WriteUInt16(ushort value)
		{
			this.buffer = BitConverter.GetBytes(value);
			this.WriteAllBytes(this.buffer);
		}

		internal void WriteInt16(short value)
		{
			this.buffer = BitConverter.GetBytes(value);
			this.WriteAllBytes(this.buffer);
		}

		/// <summary>
		/// The cast keeps only the low 16 bits, so 70000 (0x11170) is written as the two bytes of
		/// 4464 (0x1170).
		/// </summary>
		internal void WriteInt16FromInt(int value)
		{
			this.buffer = BitConverter.GetBytes((short) value);
			this.WriteAllBytes(this.buffer);
		}

		internal void WriteDouble(double value)
		{
			this.buffer = BitConverter.GetBytes(value);
			this.WriteAllBytes(this.buffer);
		}

		internal long GetPosition()
		{
			return this.stream.Position;
		}

		internal void SeekTo(long position)
		{
			this.stream.Seek(position, SeekOrigin.Begin);
		}
	}
}
