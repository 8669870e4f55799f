using System.IO;

namespace FontFileWriting
{
	/// <summary>
	/// Writes the tables of a font file, with its numbers big-endian.
	/// </summary>
	internal class FontBinaryWriter : BinaryWriter
	{
		internal FontBinaryWriter(Stream output) : base(output)
		{
		}

		internal Stream method_0()
		{
			return BaseStream;
		}

		internal Stream GetStream()
		{
			return BaseStream;
		}

		internal void WriteUInt16(ushort value)
		{
			Write((byte)(value >> 8));
			Write((byte)value);
		}

		internal void WriteInt16(short value)
		{
			WriteUInt16((ushort)value);
		}

		internal void WriteUInt32(uint value)
		{
			Write((byte)(value >> 24));
			Write((byte)(value >> 16));
			Write((byte)(value >> 8));
			Write((byte)value);
		}

		internal void WriteInt32(int value)
		{
			WriteUInt32((uint)value);
		}

		/// <summary>
		/// A 32-bit value (the font version, tags, checksums, offsets).
		/// </summary>
		internal void tYVNibJ6V(uint value)
		{
			WriteUInt32(value);
		}

		/// <summary>
		/// A 16-bit value given as an int (counts of the table directory).
		/// </summary>
		internal void XRPuN07si(int value)
		{
			WriteUInt16((ushort)value);
		}

		internal void nS5gjIxl1(ushort value)
		{
			WriteUInt16(value);
		}

		internal void FqtPNNSXf(byte[] buffer, int offset, int count)
		{
			Write(buffer, offset, count);
		}
	}
}
