using System.IO;

namespace FontFileReading
{
	/// <summary>
	/// Reads the tables of a font file. Font files store their numbers big-endian, so the
	/// 16- and 32-bit reads of the base reader are turned around.
	/// </summary>
	internal class FontBinaryReader : BinaryReader
	{
		internal FontBinaryReader(Stream stream) : base(stream)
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

		public override ushort ReadUInt16()
		{
			byte[] b = ReadExactly(2);
			return (ushort)((b[0] << 8) | b[1]);
		}

		public override short ReadInt16()
		{
			return (short)ReadUInt16();
		}

		public override uint ReadUInt32()
		{
			byte[] b = ReadExactly(4);
			return ((uint)b[0] << 24) | ((uint)b[1] << 16) | ((uint)b[2] << 8) | b[3];
		}

		public override int ReadInt32()
		{
			return (int)ReadUInt32();
		}

		/// <summary>
		/// An unsigned 16-bit value.
		/// </summary>
		internal ushort MmvQll9oe()
		{
			return ReadUInt16();
		}

		/// <summary>
		/// An unsigned 32-bit value (offsets and counts).
		/// </summary>
		internal uint nUpZ5jOyg()
		{
			return ReadUInt32();
		}

		/// <summary>
		/// The 32-bit version that starts a font or its table directory.
		/// </summary>
		internal uint EKwNOT8Mk()
		{
			return ReadUInt32();
		}

		internal byte[] sT7nMwcPQ(int count)
		{
			return ReadBytes(count);
		}

		private byte[] ReadExactly(int count)
		{
			byte[] b = ReadBytes(count);
			if (b.Length < count)
			{
				throw new EndOfStreamException();
			}
			return b;
		}
	}
}
