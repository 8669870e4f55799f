using System;
using System.Drawing;
using App.Styling;
using Aspose.Cells;

namespace PaletteReading
{
	/// <summary>
	/// Reads the colour palette of a workbook package, and the colours of the binary records.
	/// </summary>
	internal class ColorParser
	{
		// Record types of the palette in the styles part (as the styles writer writes them).
		private const int PaletteColors = 565;
		private const int PaletteColor = 475;
		private const int PaletteColorsEnd = 566;
		private const int PaletteEnd = 474;
		private const int StyleSheetEnd = 279;

		private BinaryWorkbookLoading.WorkbookLoader loader;

		internal ColorParser(BinaryWorkbookLoading.WorkbookLoader loader)
		{
			this.loader = loader;
		}

		/// <summary>
		/// Reads the records of the styles part up to the end of its palette (or of the part) and
		/// puts each palette colour (red, green, blue, alpha) in its place in the workbook's
		/// palette.
		/// </summary>
		internal void ReadColors(BinaryStreams.VarIntReader reader)
		{
			if (reader == null)
			{
				return;
			}
			Palette.ColorPalette palette = this.loader.workbook.Worksheets.GetPalette();
			int index = -1;
			while (true)
			{
				int type = reader.ReadPackedInt();
				byte[] data = this.loader.ReadRecordBytes(reader);
				switch (type)
				{
					case PaletteColors:
						index = 0;
						break;
					case PaletteColor:
						if (index >= 0 && index < 64 && data.Length >= 4)
						{
							Color color = Color.FromArgb(data[0], data[1], data[2]);
							if (index >= 8)
							{
								palette.Add(color, index);
							}
							else
							{
								palette.SetEntry(color.R + (color.G << 8) + (color.B << 16), index);
							}
							index++;
						}
						break;
					case PaletteColorsEnd:
						index = -1;
						break;
					case PaletteEnd:
					case StyleSheetEnd:
						return;
				}
			}
		}

		/// <summary>
		/// The colour of an 8-byte binary colour structure at offset: a flags byte (bit 0 a valid
		/// RGB, bits 1-7 the kind: 0 automatic, 1 indexed, 2 RGB, 3 theme), the index byte, the
		/// tint (-32767..32767), then red, green, blue and alpha. missing is set when the data
		/// holds no colour (too short, or automatic without RGB).
		/// </summary>
		internal static CellColor re6Cq7igq(byte[] data, int offset, out bool missing)
		{
			CellColor color = new CellColor(false);
			if (data == null || data.Length < offset + 8)
			{
				missing = true;
				return color;
			}
			bool validRgb = (data[offset] & 1) != 0;
			int kind = data[offset] >> 1;
			missing = kind == 0 && !validRgb;
			switch (kind)
			{
				case 1:
					color.SetColor(ColorType.IndexedColor, data[offset + 1]);
					break;
				case 2:
					color.SetColor(ColorType.RGB, Color.FromArgb(data[offset + 7], data[offset + 4], data[offset + 5], data[offset + 6]).ToArgb());
					break;
				case 3:
					color.SetColor(ColorType.Theme, data[offset + 1]);
					break;
				default:
					if (validRgb)
					{
						color.SetColor(ColorType.RGB, Color.FromArgb(data[offset + 7], data[offset + 4], data[offset + 5], data[offset + 6]).ToArgb());
					}
					else
					{
						color.SetInvertedFlag(true);
					}
					break;
			}
			short tint = BitConverter.ToInt16(data, offset + 2);
			if (tint != 0)
			{
				color.SetTintAmount(tint / 32767.0);
			}
			return color;
		}
	}
}
