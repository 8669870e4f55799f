/*
 * Fills a 20-byte position record for one chart element, with x, y, width and height as 32-bit
 * integers at offsets 4, 8, 12 and 16. The constructor sets byte 0 from the alternate switch and
 * byte 2 to 2. A caller then applies the Set method for the element it writes. The frame and title
 * paths call the chart's Calculate first, so values that depend on layout are current.
 */
using System;

internal class ChartPositionRecord : BiffRecordBase.BiffRecord
{
	internal ChartPositionRecord(bool alternate)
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
		// When width plus height is zero, the chart is calculated before the frame is copied.
		if (frame.Width + frame.Height == 0)
		{
			frame.GetChart().Calculate(false, false);
		}
		Array.Copy(BitConverter.GetBytes(frame.X), 0, base.Data, 4, 2);
		Array.Copy(BitConverter.GetBytes(frame.Y), 0, base.Data, 8, 4);
		Array.Copy(BitConverter.GetBytes(frame.Width), 0, base.Data, 12, 4);
		Array.Copy(BitConverter.GetBytes(frame.Height), 0, base.Data, 16, 4);
	}

	/// <summary>
	/// Returns null and writes nothing when the flag check fails. When the legend is auto-sized it
	/// writes only x and y and returns a zeroed pair. Otherwise it returns the two sizes it wrote.
	/// </summary>
	internal int[] SetLegend(Aspose.Cells.Charts.Legend legend)
	{
		int[] size = null;
		if (!Resources2.FeatureFlags.IsSet(21640))
		{
			size = new int[2];
			Array.Copy(BitConverter.GetBytes(legend.X), 0, base.Data, 4, 4);
			Array.Copy(BitConverter.GetBytes(legend.Y), 0, base.Data, 8, 4);
			if (legend.IsAutoSized())
			{
				return size;
			}
			// Width is a share of 4000 units of the chart's point width, less the inset: Width
			// 1000 on a 400 pt chart with inset 5 gives 1000/4000*400-5 = 95.
			size[0] = (int)((float)legend.Width / 4000f * (float)legend.GetChart().ChartObject.WidthPt - legend.GetHorizontalInset());
			size[1] = (int)((float)legend.Height / 4000f * (float)legend.GetChart().ChartObject.HeightPt - legend.GetVerticalInset());
			Array.Copy(BitConverter.GetBytes(size[0]), 0, base.Data, 12, 4);
			Array.Copy(BitConverter.GetBytes(size[1]), 0, base.Data, 16, 4);
			// Byte 2 drops from the constructor's 2 to 1 only when an explicit size is stored.
			base.Data[2] = 1;
		}
		return size;
	}

	internal void SetTitle(Aspose.Cells.Charts.Title title)
	{
		if (Resources2.FeatureFlags.IsSet(21644))
		{
			if (title.GetFrameType() == FrameKind.FrameType.ChartTitle && (title.HasCustomX() || title.HasCustomY()))
			{
				// The chart is calculated first, so DefaultX and DefaultY are computed before the
				// offsets from them are taken.
				title.GetChart().Calculate(false, false);
				int offsetX = title.X - title.DefaultX;
				int offsetY = title.Y - title.DefaultY;
				Array.Copy(BitConverter.GetBytes(offsetX), 0, base.Data, 4, 4);
				Array.Copy(BitConverter.GetBytes(offsetY), 0, base.Data, 8, 4);
			}
			else if (title.GetFrameType() == FrameKind.FrameType.AxisTitle && (title.HasCustomX() || title.HasCustomY()) && title.ParentAxis != null)
			{
				title.GetChart().Calculate(false, false);
				int offsetX = title.X - title.DefaultX;
				int offsetY = title.Y - title.DefaultY;
				Aspose.Cells.Charts.Axis axis = title.ParentAxis;
				// Offsets go from 1/4000 of the chart to 1/1000 of the plot area, rounded: offsetX
				// 200, chart Width 8000 and plot Width 2000 give 400 and 4000, so
				// 400*1000/4000+0.5 = 100.
				float chartOffsetX = (float)offsetX * (float)axis.GetChart().ChartObject.Width / 4000f;
				float chartOffsetY = (float)offsetY * (float)axis.GetChart().ChartObject.Height / 4000f;
				float plotWidth = (float)axis.GetChart().PlotArea.Width * (float)axis.GetChart().ChartObject.Width / 4000f;
				float plotHeight = (float)axis.GetChart().PlotArea.Height * (float)axis.GetChart().ChartObject.Height / 4000f;
				int plotOffsetX = (int)(chartOffsetX * 1000f / plotWidth + 0.5);
				int plotOffsetY = (int)(chartOffsetY * 1000f / plotHeight + 0.5);
				int first = 0;
				int second = 0;
				// The axis side decides signs and order: bottom negates y, top negates both, left
				// and right store y first, and left also negates it. Any other position leaves
				// both values zero.
				if (axis.GetPosition() == AxisPosition.Bottom)
				{
					plotOffsetY = -plotOffsetY;
					first = plotOffsetX;
					second = plotOffsetY;
				}
				else if (axis.GetPosition() == AxisPosition.Top)
				{
					plotOffsetX = -plotOffsetX;
					plotOffsetY = -plotOffsetY;
					first = plotOffsetX;
					second = plotOffsetY;
				}
				else if (axis.GetPosition() == AxisPosition.Left)
				{
					plotOffsetY = -plotOffsetY;
					first = plotOffsetY;
					second = plotOffsetX;
				}
				else if (axis.GetPosition() == AxisPosition.Right)
				{
					first = plotOffsetY;
					second = plotOffsetX;
				}
				Array.Copy(BitConverter.GetBytes(first), 0, base.Data, 4, 4);
				Array.Copy(BitConverter.GetBytes(second), 0, base.Data, 8, 4);
			}
			else
			{
				// Other frame kinds, or titles without a custom position, store absolute left and
				// top.
				Array.Copy(BitConverter.GetBytes(title.GetLeft()), 0, base.Data, 4, 4);
				Array.Copy(BitConverter.GetBytes(title.GetTop()), 0, base.Data, 8, 4);
			}
			// A zero width writes fixed bytes into the width and height slots instead of
			// converting.
			if (title.Width == 0)
			{
				base.Data[12] = 25;
				base.Data[16] = 23;
			}
			else
			{
				double width = (double)title.Width * (double)title.GetChart().ChartObject.WidthPt / 4000.0;
				double height = (double)title.Height * (double)title.GetChart().ChartObject.HeightPt / 4000.0;
				Array.Copy(BitConverter.GetBytes((int)width), 0, base.Data, 12, 4);
				Array.Copy(BitConverter.GetBytes((int)height), 0, base.Data, 16, 4);
			}
		}
	}

	/// <summary>
	/// Data labels, and display unit labels below, copy their own left, top, width and height
	/// unconverted.
	/// </summary>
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
