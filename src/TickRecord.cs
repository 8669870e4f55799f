/*
 * Builds a 30-byte tick record from an axis: tick marks at bytes 0 and 1, label position at 2,
 * background mode at 3, label RGB at 4-6, bit flags at 24-25, a color index at 26-27 and rotation
 * at 28. SetAxis overwrites the constructor's defaults only when its flag check passes.
 */
using System;
using ColorChannelTests;

internal class TickRecord : BiffRecordBase.BiffRecord
{
	internal TickRecord(Aspose.Cells.FileFormatType fileFormat)
	{
		this.SetType(4126);
		base.FileFormat = fileFormat;
		this.SetLength(30);
		base.Data = new byte[30];
		base.Data[26] = 77;
		base.Data[24] = 35;
		base.Data[0] = 1;
		base.Data[2] = 1;
		base.Data[3] = 1;
	}

	internal void SetAxis(Aspose.Cells.Charts.Axis axis)
	{
		if (Resources2.FeatureFlags.IsSet(21660))
		{
			// Tick marks map None 0, Inside 1, Outside 2, Cross 3, and label positions map None 0,
			// Low 1, High 2, NextToAxis 3. Values a switch does not handle keep the earlier byte.
			switch (axis.MajorTickMark)
			{
			case Aspose.Cells.Charts.TickMarkType.Cross:
				base.Data[0] = 3;
				break;
			case Aspose.Cells.Charts.TickMarkType.Inside:
				base.Data[0] = 1;
				break;
			case Aspose.Cells.Charts.TickMarkType.None:
				base.Data[0] = 0;
				break;
			case Aspose.Cells.Charts.TickMarkType.Outside:
				base.Data[0] = 2;
				break;
			}
			switch (axis.MinorTickMark)
			{
			case Aspose.Cells.Charts.TickMarkType.Cross:
				base.Data[1] = 3;
				break;
			case Aspose.Cells.Charts.TickMarkType.Inside:
				base.Data[1] = 1;
				break;
			case Aspose.Cells.Charts.TickMarkType.None:
				base.Data[1] = 0;
				break;
			case Aspose.Cells.Charts.TickMarkType.Outside:
				base.Data[1] = 2;
				break;
			}
			switch (axis.TickLabelPosition)
			{
			case Aspose.Cells.Charts.TickLabelPositionType.High:
				base.Data[2] = 2;
				break;
			case Aspose.Cells.Charts.TickLabelPositionType.Low:
				base.Data[2] = 1;
				break;
			case Aspose.Cells.Charts.TickLabelPositionType.NextToAxis:
				base.Data[2] = 3;
				break;
			case Aspose.Cells.Charts.TickLabelPositionType.None:
				base.Data[2] = 0;
				break;
			}
			Aspose.Cells.Charts.TickLabels tickLabels = axis.GetTickLabels();
			if (tickLabels != null)
			{
				Aspose.Cells.Font font = tickLabels.GetFont();
				// The label color is written only for a non-negative index other than the two
				// excluded values and a non-empty color. Bit 0 of byte 24 is then cleared.
				if (font != null && font.GetColorIndex() >= 0 && font.GetColorIndex() != 32767 && font.GetColorIndex() != 32759 && !ColorUtil.IsEmpty(font.Color))
				{
					Array.Copy(BitConverter.GetBytes((ushort)font.GetColorIndex()), 0, base.Data, 26, 2);
					base.Data[3] = 1;
					base.Data[4] = font.Color.R;
					base.Data[5] = font.Color.G;
					base.Data[6] = font.Color.B;
					base.Data[24] &= 254;
				}
				// Angles from -90 to 90, and 255, go to byte 28, with negatives stored as 90 minus
				// the angle: -45 becomes 135 and -90 becomes 180. Other angles leave the byte
				// unchanged.
				if (tickLabels.RotationAngle >= -90 && tickLabels.RotationAngle <= 90 || tickLabels.RotationAngle == 255)
				{
					if (tickLabels.RotationAngle < 0)
					{
						base.Data[28] = (byte)(90 - tickLabels.RotationAngle);
					}
					else
					{
						base.Data[28] = (byte)tickLabels.RotationAngle;
					}
				}
				// Bits 2-3 of byte 24 mark -90 (both bits), 90 (bit 3) and 255 (bit 2). Bit 5 is
				// cleared in every case except angle 0 with auto rotation.
				int rotationAngle = tickLabels.RotationAngle;
				switch (rotationAngle)
				{
				case -90:
					base.Data[24] |= 12;
					base.Data[24] &= 223;
					break;
				case 0:
					base.Data[24] &= 243;
					if (!tickLabels.IsAutoRotation())
					{
						base.Data[24] &= 223;
					}
					break;
				case 90:
					base.Data[24] |= 8;
					base.Data[24] &= 223;
					break;
				case 255:
					base.Data[24] |= 4;
					base.Data[24] &= 223;
					break;
				default:
					base.Data[24] &= 243;
					base.Data[24] &= 223;
					break;
				}
				// Direction bits in byte 25 are only set here, never cleared.
				switch (tickLabels.TextDirection)
				{
				case Aspose.Cells.TextDirectionType.LeftToRight:
					base.Data[25] |= 64;
					break;
				case Aspose.Cells.TextDirectionType.RightToLeft:
					base.Data[25] |= 128;
					break;
				}
				// Both background modes clear bit 1 of byte 24, then opaque writes 2 to byte 3 and
				// transparent writes 1.
				switch (tickLabels.BackgroundMode)
				{
				case Aspose.Cells.Charts.BackgroundMode.Opaque:
					base.Data[24] &= 253;
					base.Data[3] = 2;
					break;
				case Aspose.Cells.Charts.BackgroundMode.Transparent:
					base.Data[24] &= 253;
					base.Data[3] = 1;
					break;
				}
			}
		}
	}
}
