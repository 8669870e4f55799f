using System;
using System.IO;

namespace BinaryPartRecords
{
	/// <summary>
	/// A record of a binary workbook part: its type number and its data.
	/// </summary>
	internal class RecordBase
	{
		private int recordType;
		private byte[] data = new byte[0];

		internal RecordBase()
		{
		}

		internal RecordBase(int recordType)
		{
			this.recordType = recordType;
		}

		/// <summary>
		/// A record whose data is one 4-byte value, such as the count of a begin record.
		/// </summary>
		internal RecordBase(int recordType, int value)
		{
			this.recordType = recordType;
			data = BitConverter.GetBytes(value);
		}

		internal int RecordType
		{
			get { return recordType; }
			set { recordType = value; }
		}

		internal int dvoIq65sW
		{
			get { return recordType; }
			set { recordType = value; }
		}

		internal byte[] Data
		{
			get { return data; }
			set { data = value ?? new byte[0]; }
		}

		internal byte[] aRHKwoGEL
		{
			get { return Data; }
			set { Data = value; }
		}

		/// <summary>
		/// Writes the record: its type in one or two bytes and its length in one to four bytes,
		/// seven bits a byte with the high bit marking that another byte follows, then the data.
		/// </summary>
		internal void WriteTo(Stream stream)
		{
			int type = recordType;
			do
			{
				int b = type & 0x7F;
				type >>= 7;
				stream.WriteByte((byte)(type != 0 ? b | 0x80 : b));
			}
			while (type != 0);
			int length = data.Length;
			do
			{
				int b = length & 0x7F;
				length >>= 7;
				stream.WriteByte((byte)(length != 0 ? b | 0x80 : b));
			}
			while (length != 0);
			stream.Write(data, 0, data.Length);
		}

		internal void O2WNIQFKr(Stream stream) => WriteTo(stream);

		/// <summary>
		/// Writes a colour in 8 bytes: its kind and a valid-RGB bit, its palette or theme index
		/// (the default index for an automatic colour), its tint in 1/32767 units, then red,
		/// green, blue and alpha.
		/// </summary>
		internal static void WriteColor(byte[] buffer, int offset, App.Styling.CellColor color, int defaultIndex, Aspose.Cells.Workbook workbook)
		{
			int kind;
			int index;
			switch (color.Kind())
			{
				case Aspose.Cells.ColorType.IndexedColor:
					kind = 1;
					index = color.GetRgbValue();
					break;
				case Aspose.Cells.ColorType.RGB:
					kind = 2;
					index = 0xFF;
					break;
				case Aspose.Cells.ColorType.Theme:
					kind = 3;
					index = color.GetRgbValue();
					break;
				default:
					kind = 0;
					index = defaultIndex;
					break;
			}
			buffer[offset] = (byte)((kind << 1) | 1);
			buffer[offset + 1] = (byte)index;
			Array.Copy(BitConverter.GetBytes((short)Math.Round(color.TintAmount() * 32767)), 0, buffer, offset + 2, 2);
			int rgb = kind == 0 ? 0 : color.ToArgbValue(workbook);
			buffer[offset + 4] = (byte)(rgb >> 16);
			buffer[offset + 5] = (byte)(rgb >> 8);
			buffer[offset + 6] = (byte)rgb;
			buffer[offset + 7] = 0xFF;
		}

		/// <summary>
		/// Writes an RGB colour in the 8-byte colour layout.
		/// </summary>
		internal static void WriteRgbColor(byte[] buffer, int offset, System.Drawing.Color color)
		{
			buffer[offset] = (2 << 1) | 1;
			buffer[offset + 1] = 0xFF;
			buffer[offset + 2] = 0;
			buffer[offset + 3] = 0;
			buffer[offset + 4] = color.R;
			buffer[offset + 5] = color.G;
			buffer[offset + 6] = color.B;
			buffer[offset + 7] = 0xFF;
		}
	}
}
