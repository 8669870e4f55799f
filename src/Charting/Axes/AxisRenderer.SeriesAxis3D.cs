/*
 * Lays out and draws the category labels of a 3D series axis along a plot-area edge, shifted by
 * where the value axis crosses. It reads the value axis range and cross point and turns the cross
 * point into a pixel offset against the box height. It then draws the axis line at that offset
 * and/or at the edge, splits the edge into equal steps with one slot per value, and places each
 * label rectangle by edge slope and elevation sign before calling DrawLabel. Tick marks are drawn
 * last, using the same offset and count.
 */
using System;
using System.Drawing;

namespace Charting.Axes
{
	internal partial struct AxisRenderer
	{
		/// <summary>
		/// Draws one category label per item in Values along the axis edge between points[0] and
		/// points[1], then the tick marks; does nothing unless feature 10588 is on.
		/// </summary>
		internal static void DrawTickLabels(RenderTargets.RenderContext context, ChartAxisModel.Axis2 axis)
		{
			if (Resources2.FeatureFlags.iew(10588))
			{
				if (axis.GetChart().method_8().bUlamrWO2())
				{
					return;
				}
				ChartRenderModels.ChartModel chartArea = axis.GetChart();
				chartArea.method_13();
				PointF[] points = PlotAreaLayout.PlotLayout.GetEdgePoints(chartArea);
				ChartAxisModel.Axis2 valueAxis = chartArea.method_9();
				double maxValue = valueAxis.GetMaxValue();
				double minValue = valueAxis.GetMinValue();
				double crossValue = valueAxis.GetCrossValue();
				bool crossesAtMin = false;
				// Compares the raw properties rather than the Get results; the flag only matters
				// in the negative-elevation branch.
				if (valueAxis.MinValue == valueAxis.CrossAt)
				{
					crossesAtMin = true;
				}
				// Measures the cross point from the end the plot starts at: with min 0, max 100
				// and cross 25, this gives 25 normally and 75 when reversed.
				if (valueAxis.IsPlotOrderReversed)
				{
					crossValue = maxValue - crossValue;
				}
				else
				{
					crossValue -= minValue;
				}
				// Example: 25 / 100 × a box height of 200 gives 50 pixels; the int cast truncates
				// toward zero.
				int crossOffset = (int)(crossValue / (maxValue - minValue) * (double)chartArea.method_13().GetBoxHeight());
				if (crossOffset != 0)
				{
					axis.GetLineFormat().T9psCURnb(points[0].X, points[0].Y - (float)crossOffset, points[1].X, points[1].Y - (float)crossOffset);
				}
				if (chartArea.Elevation >= 0)
				{
					axis.GetLineFormat().T9psCURnb(points[0].X, points[0].Y, points[1].X, points[1].Y);
				}
				// For this position the label anchors follow the shifted line, so the edge points
				// are moved up by the same offset.
				if (axis.TickLabelPosition == Enums.TickLabelPosition._b_)
				{
					points[0].Y -= (float)crossOffset;
					points[1].Y -= (float)crossOffset;
				}
				chartArea.method_7();
				AxisLabelStyles.LabelStyle labelStyle = axis.GetLabelStyle();
				chartArea.method_7().GetPrimaryCategories();
				float labelOffset = axis.GetLabelStyle().method_1();
				// Slope of the edge in the range 0 to π/2; a vertical edge is given π/2 directly
				// instead of dividing by zero.
				double angle = (points[1].X == points[0].X) ? 1.5707963267948966 : Math.Atan((double)Math.Abs((points[0].Y - points[1].Y) / (points[1].X - points[0].X)));
				// One slot per value: an edge from X 100 to X 400 with 3 values gives stepX 100.
				float stepX = (float)(points[1].X - points[0].X) / (float)axis.Values.Count;
				float stepY = (float)(points[1].Y - points[0].Y) / (float)axis.Values.Count;
				for (int i = 0; i < axis.Values.Count; i++)
				{
					// In reverse order, slot i shows value Count−1−i.
					int index = i;
					if (axis.IsPlotOrderReversed)
					{
						index = axis.Values.Count - 1 - i;
					}
					string label = string.Empty;
					label = AxisRenderer.FormatAxisValue(axis, axis.Values[index]);
					// Spacing is tested on index, not i, so reversing keeps the same values
					// labelled; with spacing 2, values 0, 2, 4… get labels.
					if (axis.TickLabelPosition != Enums.TickLabelPosition.ckR && index % axis.TickLabelSpacing == 0)
					{
						RectangleF bounds = new RectangleF(0f, 0f, 0f, 0f);
						if (chartArea.Elevation >= 0)
						{
							if (points[0].Y == points[1].Y)
							{
								// When stepX is negative the edge runs right to left, so the
								// slot's left side is at step i+1; this keeps X on the left with a
								// positive width.
								bounds.X = ((stepX < 0f) ? (points[0].X + (float)(i + 1) * stepX) : (points[0].X + (float)i * stepX));
								bounds.Y = points[0].Y + labelOffset;
								bounds.Width = Math.Abs(stepX);
								bounds.Height = axis.LabelHeight;
							}
							else if (angle <= 0.7853981633974483)
							{
								// Shallow edges, up to π/4, put each label under its slot with the
								// slot's width.
								bounds.X = ((stepX < 0f) ? (points[0].X + (float)(i + 1) * stepX) : (points[0].X + (float)i * stepX));
								bounds.Y = ((stepY > 0f) ? (points[0].Y + (float)(i + 1) * stepY) : (points[0].Y + (float)i * stepY));
								bounds.Width = Math.Abs(stepX);
								bounds.Height = axis.LabelHeight;
							}
							else
							{
								bounds.X = ((stepY > 0f) ? (points[0].X + (float)i * stepX) : (points[0].X + (float)(i + 1) * stepX));
								// Steep edges put labels beside the edge, pushed out by
								// labelOffset·sin(angle); the side flips with the sign of
								// stepX·stepY.
								bounds.X = ((stepX * stepY <= 0f) ? (bounds.X + labelOffset * (float)Math.Sin(angle)) : (bounds.X - labelOffset * (float)Math.Sin(angle) - axis.LabelWidth));
								bounds.Y = ((stepY > 0f) ? (points[0].Y + (float)i * stepY) : (points[0].Y + (float)(i + 1) * stepY));
								// Centres the label vertically within its slot.
								bounds.Y += (Math.Abs(stepY) - axis.LabelHeight) * (float)Math.Sin(angle) / 2f;
								bounds.Width = axis.LabelWidth;
								bounds.Height = axis.LabelHeight;
							}
						}
						else if (chartArea.Elevation < 0 && !crossesAtMin && axis.TickLabelPosition == Enums.TickLabelPosition._b_)
						{
							// With negative elevation and labels at the crossing line, labels sit
							// above the edge, hence the subtraction of LabelHeight.
							if (points[0].Y == points[1].Y)
							{
								bounds.X = ((stepX > 0f) ? (points[0].X + (float)i * stepX) : (points[0].X + (float)(i + 1) * stepX));
								bounds.Y = points[0].Y - axis.LabelHeight - labelOffset;
								bounds.Width = Math.Abs(stepX);
								bounds.Height = axis.LabelHeight;
							}
							else if (angle <= 0.7853981633974483)
							{
								bounds.X = ((stepX < 0f) ? (points[0].X + (float)(i + 1) * stepX) : (points[0].X + (float)i * stepX));
								bounds.Y = ((stepY < 0f) ? (points[0].Y + (float)(i + 1) * stepY) : (points[0].Y + (float)i * stepY));
								bounds.Y -= axis.LabelHeight;
								bounds.Width = Math.Abs(stepX);
								bounds.Height = axis.LabelHeight;
							}
							else
							{
								bounds.X = ((stepY < 0f) ? (points[0].X + (float)i * stepX) : (points[0].X + (float)(i + 1) * stepX));
								bounds.X = ((stepX * stepY >= 0f) ? (bounds.X + labelOffset * (float)Math.Sin(angle)) : (bounds.X - labelOffset * (float)Math.Sin(angle) - axis.LabelWidth));
								bounds.Y = ((stepY < 0f) ? (points[0].Y + (float)i * stepY) : (points[0].Y + (float)(i + 1) * stepY));
								bounds.Y -= (Math.Abs(stepY) - axis.LabelHeight) * (float)Math.Sin(angle) / 2f;
								bounds.Y -= axis.LabelHeight;
								bounds.Width = axis.LabelWidth;
								bounds.Height = axis.LabelHeight;
							}
						}
						// Width and height fall back to the axis label size only when no branch
						// above set them.
						if (bounds.Width == 0f && bounds.Height == 0f)
						{
							bounds.Width = axis.LabelWidth;
							bounds.Height = axis.LabelHeight;
						}
						// The rectangle is rounded to whole pixels before drawing.
						AxisRenderer.DrawLabel(context, Rectangle.Round(bounds), label, labelStyle.Rotation, labelStyle.Font, labelStyle.FontColor, TextAlignments.TextAlignment.cEi, TextAlignments.TextAlignment.cEi);
					}
				}
				// Ticks reuse crossOffset so they line up with the shifted line.
				AxisRenderer.DrawTickMarks(context, axis, crossOffset, axis.Values.Count);
			}
		}
	}
}
