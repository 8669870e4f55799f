using System;
using Aspose.Cells;
using App.Styling;

namespace BorderSetRecordWriting
{
	/// <summary>
	/// Writes the record of one border set.
	/// </summary>
	internal class BorderSetRecordWriter : BinaryPartRecords.RecordBase
	{
		internal BorderSetRecordWriter()
		{
			RecordType = 46;
		}

		/// <summary>
		/// The record of a border set: a flags byte (0x01 diagonal down, 0x02 diagonal up), then
		/// the top, bottom, left, right and diagonal lines, each a line style byte, a reserved
		/// byte and an 8-byte colour.
		/// </summary>
		internal void QSnNf1Eyw(BorderSet borders)
		{
			byte[] data = new byte[51];
			if (borders.DiagonalDown)
			{
				data[0] |= 1;
			}
			if (borders.DiagonalUp)
			{
				data[0] |= 2;
			}
			WriteLine(data, 1, borders.Top);
			WriteLine(data, 11, borders.Bottom);
			WriteLine(data, 21, borders.Left);
			WriteLine(data, 31, borders.Right);
			WriteLine(data, 41, borders.Diagonal);
			Data = data;
		}

		private static void WriteLine(byte[] data, int offset, BorderInfo line)
		{
			if (line == null)
			{
				data[offset + 2] = 1;
				data[offset + 3] = 64;
				return;
			}
			data[offset] = line.LineStyle == null ? (byte)0 : (byte)App.CellFormatting.EnumConverters.ParseCellBorderType(line.LineStyle);
			CellColor color = line.Color;
			int kind;
			int index;
			switch (color.Kind())
			{
				case ColorType.IndexedColor:
					kind = 1;
					index = color.GetRgbValue();
					break;
				case ColorType.RGB:
					kind = 2;
					index = 0xFF;
					break;
				case ColorType.Theme:
					kind = 3;
					index = color.GetRgbValue();
					break;
				default:
					kind = 0;
					index = 64;
					break;
			}
			data[offset + 2] = (byte)((kind << 1) | 1);
			data[offset + 3] = (byte)index;
			Array.Copy(BitConverter.GetBytes((short)Math.Round(color.TintAmount() * 32767)), 0, data, offset + 4, 2);
			if (kind == 2)
			{
				int rgb = color.GetRgbValue();
				data[offset + 6] = (byte)(rgb >> 16);
				data[offset + 7] = (byte)(rgb >> 8);
				data[offset + 8] = (byte)rgb;
			}
			data[offset + 9] = 0xFF;
		}
	}
}
