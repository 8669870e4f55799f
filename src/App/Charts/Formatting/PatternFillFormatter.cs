/*
 * Builds the 16-byte chart area format record from an Aspose.Cells Area. SetTargetArea stores the
 * area and rebuilds the bytes. The foreground RGB goes in bytes 0–2 with its palette index in byte
 * 12, and the background RGB goes in bytes 4–6 with its index in byte 14. Bytes 8 and 10 hold the
 * fill and flag codes. Colors are matched exactly against the palette, and the fallback flag
 * records when a color had to be approximated or replaced. GetFallbackRequired is only meaningful
 * after SetTargetArea has run.
 */
using System.Drawing;
using Aspose.Cells;
using Aspose.Cells.Charts;
using Aspose.Cells.Drawing;
using Palette;

namespace App.Charts.Formatting
{
	internal class PatternFillFormatter : BiffRecordBase.BiffRecord
	{
		/// <summary>
		/// Palette used to turn foreground and background colors into the index bytes 12 and 14.
		/// </summary>
		private ColorPalette palette;

		/// <summary>
		/// Only ever set to true in this class, never cleared, so it stays true once any
		/// SetTargetArea call needed a fallback.
		/// </summary>
		private bool fallbackRequired;

		private Area targetArea;

		/// <summary>
		/// The area format record (type 4106), 16 bytes long. Until an area is set it holds an
		/// automatic solid fill: white foreground at index 78 and black background at index 77.
		/// </summary>
		internal PatternFillFormatter(FileFormatType fileFormat, ColorPalette palette)
		{
			SetRecordId(4106);
			SetRecordLength((short) 16);
			bzz = new byte[16];
			TargetFormat = fileFormat;
			this.palette = palette;
			bzz[0] = byte.MaxValue;
			bzz[1] = byte.MaxValue;
			bzz[2] = byte.MaxValue;
			bzz[8] = 1;
			bzz[10] = 1;
			bzz[12] = 78;
			bzz[14] = 77;
		}

		internal Area GetTargetArea()
		{
			return targetArea;
		}

		/// <summary>
		/// The area must not be null, because UpdateRecord reads its properties straight away.
		/// </summary>
		internal void SetTargetArea(Area area)
		{
			targetArea = area;
			UpdateRecord();
		}

		internal bool GetFallbackRequired()
		{
			return fallbackRequired;
		}

		private void UpdateRecord()
		{
			// When iew reports flag 21612, the bytes from the constructor or the previous area
			// stay as they are.
			if (Resources2.FeatureFlags.iew(21612))
			{
				return;
			}
			bool noFormatting = targetArea.Formatting == FormattingType.None;
			Color color = targetArea.ForegroundColor;
			Color backColor = targetArea.BackgroundColor;
			// If the foreground passes O2ONKxWjY but the background does not, white is looked up
			// in place of the foreground.
			if (ColorChannelTests.ColorUtil.O2ONKxWjY(color) && !ColorChannelTests.ColorUtil.O2ONKxWjY(backColor))
			{
				color = Color.White;
			}
			if (!noFormatting && !ColorChannelTests.ColorUtil.O2ONKxWjY(color))
			{
				int foreIndex = palette.FindColorIndex(color);
				if (foreIndex != -1)
				{
					bzz[0] = color.R;
					bzz[1] = color.G;
					bzz[2] = color.B;
					bzz[12] = (byte)foreIndex;
					bzz[10] &= 254;
					// An exact match at index 0 to 8 is still written, but it also marks the
					// record as needing a fallback.
					if (foreIndex < 9)
					{
						fallbackRequired = true;
					}
				}
				else
				{
					fallbackRequired = true;
					// With no exact match, the nearest palette entry is tried next. If that also
					// fails, the foreground becomes the white default at index 78.
					foreIndex = palette.FindNearestIndex(color.R, color.G, color.B);
					if (foreIndex != -1)
					{
						bzz[0] = color.R;
						bzz[1] = color.G;
						bzz[2] = color.B;
						bzz[12] = (byte)foreIndex;
						bzz[10] &= 254;
					}
					else
					{
						bzz[0] = byte.MaxValue;
						bzz[1] = byte.MaxValue;
						bzz[2] = byte.MaxValue;
						bzz[12] = 78;
					}
				}
			}
			else
			{
				bzz[0] = byte.MaxValue;
				bzz[1] = byte.MaxValue;
				bzz[2] = byte.MaxValue;
				bzz[12] = 78;
			}
			if (!noFormatting && !ColorChannelTests.ColorUtil.O2ONKxWjY(backColor))
			{
				int backIndex = palette.FindColorIndex(backColor);
				if (backIndex != -1)
				{
					bzz[4] = backColor.R;
					bzz[5] = backColor.G;
					bzz[6] = backColor.B;
					bzz[14] = (byte)backIndex;
					bzz[10] &= 254;
				}
				else
				{
					// The background gets no nearest-match step, so an unmatched color becomes
					// black at index 77.
					fallbackRequired = true;
					bzz[4] = 0;
					bzz[5] = 0;
					bzz[6] = 0;
					bzz[14] = 77;
				}
			}
			else
			{
				bzz[4] = 0;
				bzz[5] = 0;
				bzz[6] = 0;
				bzz[14] = 77;
			}
			// For these three formatting kinds, byte 10 is assigned outright, which discards the
			// bit-0 clears made above. Any other kind keeps those clears.
			switch (targetArea.Formatting)
			{
			case FormattingType.Automatic:
				bzz[10] = 1;
				break;
			case FormattingType.None:
				bzz[8] = 0;
				bzz[10] = 0;
				break;
			case FormattingType.Custom:
				bzz[8] |= 1;
				bzz[10] = 0;
				break;
			}
			// Runs after the switch, so a pattern code replaces all of byte 8, including the bit
			// that Custom set.
			if (targetArea.v0suV87sG() != null && targetArea.FillFormat.SetType == FormatSetType.IsPatternSet)
			{
				ApplyPatternCode();
			}
			if (targetArea.InvertIfNegative)
			{
				// Set last so that the switch assignments above cannot wipe it.
				bzz[10] |= 2;
			}
		}

		/// <summary>
		/// Repeats the flag and pattern checks so it is also safe to call directly. Patterns not
		/// listed return early and leave byte 8 unchanged. Several patterns share one code; for
		/// example, Gray5 and Gray10 both write 18.
		/// </summary>
		internal void ApplyPatternCode()
		{
			if (Resources2.FeatureFlags.iew(21616))
			{
				return;
			}
			if (targetArea.v0suV87sG() != null && targetArea.FillFormat.SetType == FormatSetType.IsPatternSet)
			{
				switch (targetArea.FillFormat.Pattern)
				{
				default:
					return;
				case FillPattern.Gray5:
				case FillPattern.Gray10:
					bzz[8] = 18;
					break;
				case FillPattern.Gray50:
					bzz[8] = 2;
					break;
				case FillPattern.Gray60:
				case FillPattern.Gray70:
				case FillPattern.Gray75:
				case FillPattern.Gray80:
				case FillPattern.Gray90:
					bzz[8] = 3;
					break;
				case FillPattern.Gray25:
					bzz[8] = 4;
					break;
				case FillPattern.DarkDownwardDiagonal:
				case FillPattern.WideDownwardDiagonal:
					bzz[8] = 7;
					break;
				case FillPattern.DarkUpwardDiagonal:
				case FillPattern.WideUpwardDiagonal:
					bzz[8] = 8;
					break;
				case FillPattern.DarkVertical:
					bzz[8] = 6;
					break;
				case FillPattern.DarkHorizontal:
					bzz[8] = 5;
					break;
				case FillPattern.LightVertical:
				case FillPattern.NarrowVertical:
				case FillPattern.DashedVertical:
					bzz[8] = 12;
					break;
				case FillPattern.LightHorizontal:
				case FillPattern.NarrowHorizontal:
				case FillPattern.DashedHorizontal:
					bzz[8] = 11;
					break;
				case FillPattern.Gray30:
				case FillPattern.Gray40:
				case FillPattern.LargeConfetti:
					bzz[8] = 16;
					break;
				case FillPattern.LightUpwardDiagonal:
				case FillPattern.DashedUpwardDiagonal:
				case FillPattern.Weave:
				case FillPattern.Divot:
					bzz[8] = 14;
					break;
				case FillPattern.Gray20:
				case FillPattern.SmallConfetti:
				case FillPattern.DottedDiamond:
					bzz[8] = 17;
					break;
				case FillPattern.Trellis:
					bzz[8] = 10;
					break;
				case FillPattern.HorizontalBrick:
				case FillPattern.SmallGrid:
				case FillPattern.LargeGrid:
					bzz[8] = 15;
					break;
				case FillPattern.LightDownwardDiagonal:
				case FillPattern.DashedDownwardDiagonal:
				case FillPattern.ZigZag:
				case FillPattern.Wave:
				case FillPattern.DiagonalBrick:
				case FillPattern.DottedGrid:
				case FillPattern.Shingle:
				case FillPattern.OutlinedDiamond:
					bzz[8] = 13;
					break;
				case FillPattern.Plaid:
				case FillPattern.Sphere:
				case FillPattern.SmallCheckerBoard:
				case FillPattern.LargeCheckerBoard:
				case FillPattern.SolidDiamond:
					bzz[8] = 9;
					break;
				}
			}
		}
	}
}
