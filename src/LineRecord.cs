/*
 * Builds a 12-byte line-format record: RGB in bytes 0-2, style at 4, weight at 6-7 (0xFFFF for
 * hairline), a flags byte at 8 and a palette index at 10. The constructor writes an automatic
 * default, which SetHidden, SetLine or SetAxisLine then overwrite. Explicit colors are resolved
 * through the shared palette. SetLine runs only when its flag check passes, and SetAxisLine only
 * when its check fails.
 */
using System.Drawing;
using ColorChannelTests;

internal class LineRecord : BiffRecordBase.BiffRecord
{
	/// <summary>
	/// Palette that turns line colors into the index stored at byte 10.
	/// </summary>
	private Palette.ColorPalette palette;

	private Aspose.Cells.Drawing.Line line;

	internal LineRecord(Aspose.Cells.FileFormatType fileFormat, Palette.ColorPalette colorPalette)
	{
		this.palette = colorPalette;
		this.SetType(4103);
		base.FileFormat = fileFormat;
		this.SetLength(12);
		base.Data = new byte[12];
		// The defaults match the automatic-color branches below: flags 9, index 77 and hairline
		// weight.
		base.Data[6] = byte.MaxValue;
		base.Data[7] = byte.MaxValue;
		base.Data[8] = 9;
		base.Data[10] = 77;
	}

	internal void SetHidden()
	{
		base.Data[4] = 5;
		base.Data[8] = 8;
		base.Data[10] = 77;
	}

	internal void SetLine(Aspose.Cells.Drawing.Line source, int seriesIndex)
	{
		if (Resources2.FeatureFlags.IsSet(21664))
		{
			this.line = source;
			if (!this.line.IsVisible)
			{
				base.Data[4] = 5;
				base.Data[6] = byte.MaxValue;
				base.Data[7] = byte.MaxValue;
				base.Data[8] = 8;
				base.Data[10] = 77;
			}
			else
			{
				if (!ColorUtil.IsEmpty(this.line.Color))
				{
					int colorIndex = this.palette.IndexOf(this.line.Color);
					// An exact palette match stores its own index, otherwise the nearest entry's
					// index is stored. The exact RGB is kept in bytes 0-2 either way.
					if (colorIndex != -1)
					{
						base.Data[0] = this.line.Color.R;
						base.Data[1] = this.line.Color.G;
						base.Data[2] = this.line.Color.B;
						base.Data[10] = (byte)colorIndex;
						base.Data[8] = 0;
					}
					else
					{
						Color color = this.line.Color;
						colorIndex = this.palette.FindNearestIndex((int)color.R, (int)color.G, (int)color.B);
						base.Data[0] = this.line.Color.R;
						base.Data[1] = this.line.Color.G;
						base.Data[2] = this.line.Color.B;
						base.Data[10] = (byte)colorIndex;
						base.Data[8] = 0;
					}
				}
				else if (source.IsAuto)
				{
					base.Data[0] = 0;
					base.Data[1] = 0;
					base.Data[2] = 0;
					base.Data[10] = 77;
					base.Data[8] = 9;
				}
				else
				{
					// With neither a color nor the auto setting, the index cycles with the series,
					// so series 30 gives (32+30)%56 = 6.
					int colorIndex = (32 + seriesIndex) % 56;
					base.Data[10] = (byte)colorIndex;
					base.Data[8] = 0;
				}
				base.Data[4] = (byte)this.line.Style;
				if (this.line.Weight == Aspose.Cells.Drawing.WeightType.HairLine)
				{
					base.Data[6] = byte.MaxValue;
					base.Data[7] = byte.MaxValue;
				}
				else
				{
					base.Data[6] = (byte)this.line.Weight;
					base.Data[7] = 0;
				}
				// Bit 0 of byte 8 follows IsAuto last, whatever the color branch set.
				if (this.line.IsAuto)
				{
					base.Data[8] |= 1;
				}
				else
				{
					base.Data[8] &= 254;
				}
			}
		}
	}

	/// <summary>
	/// Unlike SetLine, a color found in the palette cuts the flags to their low three bits, and
	/// showAxis forces them to 4.
	/// </summary>
	internal void SetAxisLine(Aspose.Cells.Drawing.Line source, bool showAxis)
	{
		if (!Resources2.FeatureFlags.IsSet(21668))
		{
			this.line = source;
			if (!ColorUtil.IsEmpty(this.line.Color))
			{
				Color color = this.line.Color;
				int colorIndex = this.palette.IndexOf(color);
				if (colorIndex != -1)
				{
					base.Data[0] = this.line.Color.R;
					base.Data[1] = this.line.Color.G;
					base.Data[2] = this.line.Color.B;
					base.Data[10] = (byte)colorIndex;
					base.Data[8] &= 7;
					if (showAxis)
					{
						base.Data[8] = 4;
					}
				}
				else
				{
					colorIndex = this.palette.FindNearestIndex((int)color.R, (int)color.G, (int)color.B);
					// If no nearest index comes back, color, index and flags keep their earlier
					// bytes.
					if (colorIndex != -1)
					{
						base.Data[0] = this.line.Color.R;
						base.Data[1] = this.line.Color.G;
						base.Data[2] = this.line.Color.B;
						base.Data[10] = (byte)colorIndex;
						base.Data[8] &= 7;
						if (showAxis)
						{
							base.Data[8] = 4;
						}
					}
				}
			}
			else
			{
				base.Data[0] = 0;
				base.Data[1] = 0;
				base.Data[2] = 0;
				base.Data[10] = 77;
				base.Data[8] = 9;
			}
			base.Data[4] = (byte)this.line.Style;
			if (!this.line.IsVisible)
			{
				base.Data[4] = 5;
				if (showAxis)
				{
					base.Data[8] = 4;
				}
			}
			// Any nonzero style with showAxis also forces the flags to 4, so an auto line ends at
			// 5 once bit 0 is set.
			if (base.Data[4] != 0 && showAxis)
			{
				base.Data[8] = 4;
			}
			if (this.line.Weight == Aspose.Cells.Drawing.WeightType.HairLine)
			{
				base.Data[6] = byte.MaxValue;
				base.Data[7] = byte.MaxValue;
			}
			else
			{
				base.Data[6] = (byte)this.line.Weight;
				base.Data[7] = 0;
			}
			if (this.line.IsAuto)
			{
				base.Data[8] |= 1;
			}
			else
			{
				base.Data[8] &= 254;
			}
		}
	}
}
