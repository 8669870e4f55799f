using System;

/// <summary>
/// Chart record (type 4175) holding a position and size: four little-endian 32-bit fields at
/// offsets 4, 8, 12 and 16.
/// </summary>
internal class DataLabelFlagsRecord : BiffRecordBase.BiffRecord
{
	/// <summary>
	/// Byte 0 is 5 when alternate is set and 2 otherwise; byte 2 starts at 2 and SetLegend changes
	/// it to 1.
	/// </summary>
	internal DataLabelFlagsRecord(bool alternate)
	{
		this.SetType(4175);
		this.SetLength(20);
		base.Data = new byte[20];
		if (alternate)
		{
			base.Data[0] = 5;
		}
		else
		{
			base.Data[0] = 2;
		}
		base.Data[2] = 2;
	}

	internal void SetFrame(Aspose.Cells.Charts.ChartFrame frame)
	{
		// A zero width plus height means layout has not run yet, so the chart is calculated once
		// before the frame is read.
		if (frame.Width + frame.Height == 0)
		{
			frame.GetChart().Calculate(false, false);
		}
		Array.Copy(BitConverter.GetBytes(frame.X), 0, base.Data, 4, 2);
		Array.Copy(BitConverter.GetBytes(frame.Y), 0, base.Data, 8, 4);
		Array.Copy(BitConverter.GetBytes(frame.Width), 0, base.Data, 12, 4);
		Array.Copy(BitConverter.GetBytes(frame.Height), 0, base.Data, 16, 4);
	}

	internal int[] SetLegend(Aspose.Cells.Charts.Legend legend)
	{
		int[] array = null;
		if (!Resources2.FeatureFlags.IsSet(21640))
		{
			array = new int[2];
			Array.Copy(BitConverter.GetBytes(legend.X), 0, base.Data, 4, 4);
			Array.Copy(BitConverter.GetBytes(legend.Y), 0, base.Data, 8, 4);
			// An auto-sized legend writes only its position and returns with both size slots left
			// at zero.
			if (legend.IsAutoSized())
			{
				return array;
			}
			// Legend width is in 1/4000 units of the chart width, converted to points and reduced
			// by the inset; for example, 1000/4000 of 400 pt with a 10 pt inset gives 90.
			array[0] = (int)((float)legend.Width / 4000f * (float)legend.GetChart().ChartObject.WidthPt - legend.GetHorizontalInset());
		}
		array[1] = (int)((float)legend.Height / 4000f * (float)legend.GetChart().ChartObject.HeightPt - legend.GetVerticalInset());
		Array.Copy(BitConverter.GetBytes(array[0]), 0, base.Data, 12, 4);
		Array.Copy(BitConverter.GetBytes(array[1]), 0, base.Data, 16, 4);
		// Byte 2 becomes 1 only when an explicit legend size is written.
		base.Data[2] = 1;
		return array;
	}

	internal void SetTitle(Aspose.Cells.Charts.Title title)
	{
		if (Resources2.FeatureFlags.IsSet(21644))
		{
			// A moved chart title is stored as its offset from the default position, which needs a
			// fresh layout for DefaultX and DefaultY.
			if (title.GetFrameType() == FrameKind.FrameType.ChartTitle && (title.HasCustomX() || title.HasCustomY()))
			{
				title.GetChart().Calculate(false, false);
				int value = title.X - title.DefaultX;
				int value2 = title.Y - title.DefaultY;
				Array.Copy(BitConverter.GetBytes(value), 0, base.Data, 4, 4);
				Array.Copy(BitConverter.GetBytes(value2), 0, base.Data, 8, 4);
			}
			else if (title.GetFrameType() == FrameKind.FrameType.AxisTitle && (title.HasCustomX() || title.HasCustomY()) && title.ParentAxis != null)
			{
				title.GetChart().Calculate(false, false);
				int num = title.X - title.DefaultX;
				int num2 = title.Y - title.DefaultY;
				Aspose.Cells.Charts.Axis axis = title.ParentAxis;
				// Offsets go from 1/4000 of the chart to chart units, then to thousandths of the
				// plot area, rounded half up.
				float num3 = (float)num * (float)axis.GetChart().ChartObject.Width / 4000f;
				float num4 = (float)num2 * (float)axis.GetChart().ChartObject.Height / 4000f;
				float num5 = (float)axis.GetChart().PlotArea.Width * (float)axis.GetChart().ChartObject.Width / 4000f;
				float num6 = (float)axis.GetChart().PlotArea.Height * (float)axis.GetChart().ChartObject.Height / 4000f;
				// For example, an offset of 400 with the plot area 2000 of 4000 wide gives 400 *
				// 1000 / 2000 = 200.
				int num7 = (int)(num3 * 1000f / num5 + 0.5);
				int num8 = (int)(num4 * 1000f / num6 + 0.5);
				int value3 = 0;
				int value4 = 0;
				// The sign and axis order depend on which side the axis sits: left and right axes
				// swap the two values, and bottom, top and left flip some signs.
				if (axis.GetPosition() == AxisPosition.Bottom)
				{
					num8 = -num8;
					value3 = num7;
					value4 = num8;
				}
				else if (axis.GetPosition() == AxisPosition.Top)
				{
					num7 = -num7;
					num8 = -num8;
					value3 = num7;
					value4 = num8;
				}
				else if (axis.GetPosition() == AxisPosition.Left)
				{
					num8 = -num8;
					value3 = num8;
					value4 = num7;
				}
				else if (axis.GetPosition() == AxisPosition.Right)
				{
					value3 = num8;
					value4 = num7;
				}
				Array.Copy(BitConverter.GetBytes(value3), 0, base.Data, 4, 4);
				Array.Copy(BitConverter.GetBytes(value4), 0, base.Data, 8, 4);
			}
			else
			{
				Array.Copy(BitConverter.GetBytes(title.GetLeft()), 0, base.Data, 4, 4);
				Array.Copy(BitConverter.GetBytes(title.GetTop()), 0, base.Data, 8, 4);
			}
			// An unsized title gets fixed default sizes of 25 by 23.
			if (title.Width == 0)
			{
				base.Data[12] = 25;
				base.Data[16] = 23;
			}
			else
			{
				// The title size is converted from 1/4000 of the chart to points and truncated
				// toward zero.
				double num9 = (double)title.Width * (double)title.GetChart().ChartObject.WidthPt / 4000.0;
				double num10 = (double)title.Height * (double)title.GetChart().ChartObject.HeightPt / 4000.0;
				Array.Copy(BitConverter.GetBytes((int)num9), 0, base.Data, 12, 4);
				Array.Copy(BitConverter.GetBytes((int)num10), 0, base.Data, 16, 4);
			}
		}
	}

	internal void SetDataLabels(Aspose.Cells.Charts.DataLabels labels)
	{
		Array.Copy(BitConverter.GetBytes(labels.GetLeft()), 0, base.Data, 4, 4);
		Array.Copy(BitConverter.GetBytes(labels.GetTop()), 0, base.Data, 8, 4);
		Array.Copy(BitConverter.GetBytes(labels.Width), 0, base.Data, 12, 4);
		Array.Copy(BitConverter.GetBytes(labels.Height), 0, base.Data, 16, 4);
	}

	internal void SetDisplayUnitLabel(Aspose.Cells.Charts.DisplayUnitLabel label)
	{
		Array.Copy(BitConverter.GetBytes(label.GetLeft()), 0, base.Data, 4, 4);
		Array.Copy(BitConverter.GetBytes(label.GetTop()), 0, base.Data, 8, 4);
		Array.Copy(BitConverter.GetBytes(label.Width), 0, base.Data, 12, 4);
		Array.Copy(BitConverter.GetBytes(label.Height), 0, base.Data, 16, 4);
	}
}
