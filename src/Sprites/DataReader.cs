using System.IO;

namespace Sprites
{
	/// <summary>
	/// Reads the numbers of a sprite resource stream.
	/// </summary>
	/// <remarks>
	/// The resource keeps its numbers big-endian, the high byte first; colour channels are 16-bit
	/// values of which the high byte is the 8-bit channel.
	/// </remarks>
	internal class DataReader
	{
		private Stream stream;

		internal DataReader(Stream stream)
		{
			this.stream = stream;
		}

		internal ushort ReadUInt16()
		{
			return (ushort)((this.ReadByte() << 8) | this.ReadByte());
		}

		internal uint ReadUInt32()
		{
			return ((uint)this.ReadUInt16() << 16) | this.ReadUInt16();
		}

		internal int ReadInt32()
		{
			return (int)this.ReadUInt32();
		}

		private int ReadByte()
		{
			int value = this.stream.ReadByte();
			if (value < 0)
			{
				throw new EndOfStreamException();
			}
			return value;
		}
	}
}
