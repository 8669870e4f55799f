/*
 * Draws the axes for a chart whose value axis runs horizontally and whose category axis runs
 * vertically: each axis line, its tick labels and its major and minor tick marks.
 * DrawValueAxisLabels maps each label value linearly onto the plot width and ends by drawing the
 * minor ticks and the display-unit caption. DrawCategoryAxisLabels splits the plot height into
 * equal bands, one per category. It hands time-scale axes to DrawDateAxisLabels and hands
 * multi-level categories to DrawMultiLevelCategoryLabels, which uses DrawGroupSeparators. The
 * category and date paths share DrawTickMarks, and each entry point returns early when its feature
 * flag test or an empty plot area says so.
 */
using System;
using Resources2;
using System.Collections;
using System.Drawing;

using Charting.Pens;
using ChartLayout;
using TextMeasurement;
using TextRendering;
using ChartEnums;
using ChartAxisModel;
using DateAxisUnits;
using RenderTargets;
using TextAlignments;
using DataPointLabelLists;
using K4Ld4pbvwoO4Bpf2Sna;
using AxisLabelStyles;
using DataPoint = Trees.DataPoint;
using ChartRenderModels;
using AxisLayoutMath;
using TickMarkStyle;
using AxisKind;
using ChartLabelFormatting;
using SeriesAxisGroups;

namespace AxisRendering
{
	internal partial struct AxisLabelRenderer
	{
		/// <summary>
		/// Draws the horizontal value axis at the vertical position axisPosition. The axis
		/// recalculates its scale, label values, interval and label size before the labels are
		/// placed, so LabelValues must be read only after those calls.
		/// </summary>
		internal static void DrawValueAxisLabels(RenderContext context, Axis2 axis, bool opposite,
			float axisPosition, Rectangle plotArea, ChartSeries series)
		{
			// Draws nothing unless flag 8780 is set.
			if(!FeatureFlags.IsSet(8780))
				return;
			//
			//Check to see if plot area height or width is zero, if the case return
			//
			if (AxisMath.IsEmptyArea(plotArea))
				return;
			ChartType2 chartType = series.GetChartType();
			LabelStyle labelStyle = axis.GetTickLabelStyle();
			// The first point of the series supplies the format; a series without points leaves
			// the labels unlinked.
			ChartDataPoints.DataPoint ot = series.GetPoints().ItemAt(0);

			// The format string and its source-linked state come from the first point and are used
			// only when flag1 is true.
			string sym = ot != null ? ot.GetNumberFormat() : null;
			bool flag = ot != null && ot.IsSourceLinked();
			bool flag1 = false;
			if (labelStyle.LinkedSource && ot != null)
				flag1 = true;
			PenRenderer.DrawLine(context, plotArea.X, axisPosition, plotArea.Right, //Line start point
				axisPosition, axis.GetLinePen());    //Line end point
			LabelLayout unitLayout = axis.GetDisplayUnitLayout();

			float zPos = 0;
			// Twice the label gap separates the labels from the plot or axis edge, and it is taken
			// off the label box height later.
			float hor = 2 * axis.GetLabelGap();
			// Half the label width, so that each label box is centred on its tick.
			float max = axis.LabelWidth / 2f;
			// LabelPosition 1 puts the labels under plotArea.Bottom and the display-unit caption
			// one label height below them. Position 2 puts both above the plot, and position 3
			// puts them beside the axis line itself.
			if (axis.LabelPosition == 1)
			{
				zPos = plotArea.Bottom;

				zPos += hor;
				unitLayout.GetTextBox().Bounds.Y = (int)(zPos + (axis.LabelHeight));
			}
			else if (axis.LabelPosition == 2)
			{
				zPos = plotArea.Y - axis.LabelHeight;
				unitLayout.GetTextBox().Bounds.Y = (int)zPos - unitLayout.GetTextBox().Height;
			}
			else if (axis.LabelPosition == 3)
			{
				if (opposite)
				{
					zPos = axisPosition - axis.LabelHeight;
					unitLayout.GetTextBox().Bounds.Y = (int)zPos - unitLayout.GetTextBox().Height;
				}
				else
				{
					zPos = axisPosition;
					zPos += hor;
					unitLayout.GetTextBox().Bounds.Y = (int)(zPos + (axis.LabelHeight));
				}
			}
			// The display-unit caption is right-aligned with the plot area.
			unitLayout.GetTextBox().Bounds.X = plotArea.Right - unitLayout.GetTextBox().Bounds.Width;

			// Neighbour values for the spacing test are read from the list captured here, before
			// the recalculation calls below.
			ArrayList values = axis.LabelValues;
			axis.CalculateScale();
			axis.CalculateLabelValues();
			double delt = axis.GetLabelInterval();
			axis.CalculateLabelSize();
			// Relative tolerance: a label is kept only when its gap to a neighbour equals the
			// label interval within this fraction of the interval.
			double cal = 0.0000000001;

			if (axis.IsPlotOrderReversed == false)
			{
				for (int j = 0; j < axis.LabelValues.Count; j++)
				{
					double tempX = (double)(axis.LabelValues[j]);
					// The gap is compared with the previous value when j is 2 or more, and with
					// the next value otherwise. A label whose spacing differs from delt is
					// skipped, along with its tick.
					if (j - 1 > 0)
					{
						if (Math.Abs(AxisMath.Difference(delt, Math.Abs(AxisMath.Difference(tempX, Convert.ToDouble(values[j - 1]))))) / delt > cal) continue;
					}
					else if (j + 1 < values.Count)
					{
						if (Math.Abs(AxisMath.Difference(delt, Math.Abs(AxisMath.Difference(tempX, Convert.ToDouble(values[j + 1]))))) / delt > cal) continue;
					}
					// Linear mapping from value to pixel. With X=50, Width=400, Min=0, Max=100 and
					// value 25, the result is 50 + 0.25*400 = 150.
					float tempxpoint = (float)(plotArea.X + (((tempX - axis.MinValue) / (axis.MaxValue - axis.MinValue)) * plotArea.Width));
					// A LabelPosition of 0 draws no label text, but the major tick is still drawn
					// below.
					if (axis.LabelPosition != 0)
					{
						if (AxisLayout.IsDateAxisType(chartType))
						{
							tempX = tempX / 100;
							sym = FeatureFlags.GetText(249876);
						}
						string tempp = "";
						Color tempColor = labelStyle.FontColor;
						// Scales the value back up by the display unit. With a power of 3, a label
						// of 2.5 is formatted as 2500.
						tempX *= Math.Pow(10, (int)(axis.GetDisplayUnitLayout().GetDisplayUnitPower()));
						// A linked source uses the first point's format and linked flag. Otherwise
						// the axis's own label format applies.
						if (flag1)
						{

							tempp = LabelFormatter.FormatValue(

							  axis.GetChart().GetFormatSettings(), tempX, sym, flag

							);

							tempColor = LabelFormatter.GetValueColor(tempX, sym, tempColor);
						}
						else
						{
							tempp = FormatLabel(axis, tempX);
							tempColor = LabelFormatter.GetValueColor(tempX, labelStyle.GetNumberFormat(), tempColor);

						}
						// The label box is LabelWidth wide, centred on the tick, and its height is
						// reduced by the gap.
						RectangleF bounds = new RectangleF(tempxpoint - max, zPos, axis.LabelWidth, axis.LabelHeight - hor);

						DrawLabel(

							context, Rectangle.Round(bounds), tempp, labelStyle.Rotation, labelStyle.Font, tempColor, TextAlignment.Center

							, TextAlignment.Center);



					}
					DrawMajorTickMark(context, axis, opposite, tempxpoint, axisPosition, plotArea);

				}
			}
			else
			{
				// In reversed plot order the labels are walked from last to first, and positions
				// are measured from the right edge.
				for (int j = axis.LabelValues.Count - 1; j >= 0; j--)
				{
					double tempX = (double)(axis.LabelValues[j]);
					if (j - 1 > 0)
					{
						if (Math.Abs(AxisMath.Difference(delt, Math.Abs(AxisMath.Difference(tempX, Convert.ToDouble(values[j - 1]))))) / delt > cal) continue;
					}
					else if (j + 1 < values.Count)
					{
						if (Math.Abs(AxisMath.Difference(delt, Math.Abs(AxisMath.Difference(tempX, Convert.ToDouble(values[j + 1]))))) / delt > cal) continue;
					}
					// Mirror of the forward mapping. With the same numbers, value 25 lands at 50 +
					// 0.75*400 = 350.
					float tempxpoint = (float)(plotArea.X + (((axis.MaxValue - tempX) / (axis.MaxValue - axis.MinValue)) * plotArea.Width));
					if (axis.LabelPosition != 0)
					{
						if (AxisLayout.IsDateAxisType(chartType))
						{
							tempX = tempX / 100;
							sym = FeatureFlags.GetText(249884);
						}
						string tempp = "";
						Color tempColor = labelStyle.FontColor;
						tempX *= Math.Pow(10, (int)(axis.GetDisplayUnitLayout().GetDisplayUnitPower()));
						if (flag1)
						{
							tempp = LabelFormatter.FormatValue(

							 axis.GetChart().GetFormatSettings(), tempX, sym, flag

							);
							tempColor = LabelFormatter.GetValueColor(tempX, sym, tempColor);
						}
						else
						{
							tempp = FormatLabel(axis, tempX);
							tempColor = LabelFormatter.GetValueColor(tempX, labelStyle.GetNumberFormat(), tempColor);
						}
						RectangleF bounds = new RectangleF(tempxpoint - max, zPos, axis.LabelWidth, axis.LabelHeight - hor);
						DrawLabel(

							context, Rectangle.Round(bounds), tempp, labelStyle.Rotation, labelStyle.Font, tempColor, TextAlignment.Center

							, TextAlignment.Center);

					}
					DrawMajorTickMark(context, axis, opposite, tempxpoint, axisPosition, plotArea);

				}
			}
			// Minor ticks span the full plot width. The display-unit caption is drawn last, using
			// the Y set above.
			DrawMinorTickMarks(context, axis, opposite, axisPosition, plotArea.X, plotArea.Right, plotArea);
			LabelPainter.DrawCellText(axis.GetChart(), unitLayout);

		}
		/// <summary>
		/// Draws minor tick marks along a horizontal axis from start to end, stepping by the minor
		/// unit converted to pixels.
		/// </summary>
		internal static void DrawMinorTickMarks(RenderContext context, Axis2 axis, bool opposite, float axisPosition, float start, float end, Rectangle plotArea)
		{
			// Unlike the other entry points, this one returns when its flag is set.
			if(FeatureFlags.IsSet(8784))
				return;
			if (axis.MinorTickMark == TickMarkKind.None)
				return;
			Axis2 crossAxis = GetCrossAxis(axis);
			bool drawFirst = false;
			bool drawSecond = false;
			// Inside ticks go to the first side (upward) and outside ticks to the second side
			// (downward). Each case flips when opposite is true and flips back when the crossing
			// axis is mirrored. Cross draws both sides.
			switch (axis.MinorTickMark)
			{
				case TickMarkKind.Cross:
					drawFirst = true; drawSecond = true;
					break;
				case TickMarkKind.Inside:
					drawFirst = true;	if (opposite) { drawFirst = false;drawSecond = true; }
					//if mirro property is true, the tickmark will draw from the other side
					if (crossAxis.IsMirrored)
					{
						if (opposite) { drawFirst = true; drawSecond = false; } else { drawFirst = false; drawSecond = true; }
					}
					break;
				case TickMarkKind.Outside:
					drawSecond = true; if (opposite) { drawSecond = false; drawFirst = true; }
					//if mirro property is true, the tickmark will draw from the other side
					if (crossAxis.IsMirrored)
					{
						if (opposite == false) { drawFirst = true; drawSecond = false; } else { drawFirst = false; drawSecond = true; }
					}
					break;
			}
			// Pixel step per minor unit. A minor unit of 5 over a range of 100 and a span of 400
			// pixels gives a 20-pixel step.
			float y = (float)(axis.MinorUnit / (axis.MaxValue - axis.MinValue) * (end - start));
			float localMinor = 0;
			// Reversed order starts at the right end and steps leftward.
			if (axis.IsPlotOrderReversed)
			{
				localMinor = end;
				y = -y;
			}
			else
			{
				localMinor = start;
			}
			float value = localMinor;
			// The do-while always draws at least one tick at the start; a step of zero draws only
			// that tick.
			do
			{
				if (drawFirst) PenRenderer.DrawLine(context, value, axisPosition, value, axisPosition - axis.GetTickMarkLength(), axis.GetLinePen());
				if (drawSecond) PenRenderer.DrawLine(context, value, axisPosition, value, axisPosition + axis.GetTickMarkLength(), axis.GetLinePen());
				value += y;
			} while (y != 0f && start <= value && value <= end);
		}

		
		/// <summary>
		/// Draws the vertical category axis, one band per category, with labels centred in their
		/// bands or placed on the ticks. Multi-level category labels are drawn after the main
		/// labels.
		/// </summary>
		internal static void DrawCategoryAxisLabels(RenderContext context, Axis2 axis, bool opposite,
		float axisPosition, Rectangle plotArea, int categoryCount)
		{
			if(!FeatureFlags.IsSet(8788))
				return;
			//
			//Check to see if the height is zero or width is zero. If the case return
			//
			if (AxisMath.IsEmptyArea(plotArea))
				return;
			//if the CategoryType is date scale
			//then we use different drawing
			if (axis.CategoryType == AxisCategoryType.TimeScale)
			{
				DrawDateAxisLabels(context, axis, opposite, axisPosition, plotArea);
				return;
			}

			//draw the vertical line, which is the axis itself
			PenRenderer.DrawLine(context, axisPosition, plotArea.Y, axisPosition, //Line start point
				plotArea.Bottom, axis.GetLinePen());    //Line end point	
			ChartModel chart = axis.GetChart();

			//The exact posistion of the label
			float zPos = 0;

			float zPos1 = 0;
			// The distance from the axis to the labels is the label gap plus the tick length plus
			// the style's offset.
			float hor = axis.GetLabelGap() + axis.GetTickMarkLength();
			hor += axis.GetTickLabelStyle().GetOffset();
			float verticalMargin = axis.LabelHeight / 2f;
			TextAlignment alignment = TextAlignment.MiddleRight;
			float checkHeight = 0;
			if (axis.GetTickLabelStyle().Rotation == 0) checkHeight = axis.LabelHeight;
			else if (Math.Abs(axis.GetTickLabelStyle().Rotation) == 90) checkHeight = axis.LabelWidth;
			// When the label box is taller than one and a half font heights, the text is centred
			// instead of middle-aligned.
			if (checkHeight > axis.GetTickLabelStyle().Font.Height * 1.5f) alignment = TextAlignment.Center;
			// Position 1 places the label area left of the plot and position 2 right of it.
			// Position 3 places it beside the axis, on the side given by opposite.
			if (axis.LabelPosition == 1)
			{
				zPos = plotArea.X - axis.LabelAreaWidth - hor;
				zPos1 = plotArea.X - hor;
			}
			else if (axis.LabelPosition == 2)
			{
				zPos = plotArea.Right + hor;
				zPos1 = plotArea.Right + hor;
				alignment = TextAlignment.MiddleLeft;
			}
			else if (axis.LabelPosition == 3)
			{
				if (opposite)
				{
					zPos = axisPosition + hor;
					zPos1 = axisPosition + hor;
					alignment = TextAlignment.MiddleLeft;
				}
				else
				{
					zPos = axisPosition - hor - axis.LabelAreaWidth;
					zPos1 = axisPosition - hor;
				}
			}



			//
			//if "tick label position" of value axis is bewteen the ticklabels the tick labels start drawing from j=1
			//
			int tickLabelPosition=0;
			// When labels sit on the ticks, n categories need n-1 divisions (at least 1). When
			// they sit between ticks or a data table is shown, n divisions are needed.
			if (!axis.AxisBetweenCategories && chart.IsDataTableShown == false)
			{
				tickLabelPosition = categoryCount - 1;
				if (tickLabelPosition == 0) tickLabelPosition = 1;
			}
			else
			{
				tickLabelPosition = categoryCount;
			}
			// Height of one division. A 300-pixel plot with 4 categories between ticks gives 75
			// pixels per division.
			double epoch = plotArea.Height / (double)(tickLabelPosition);
			LabelStyle labelStyle = axis.GetTickLabelStyle();

			ArrayList categories = null;
			ArrayList[] categoryLevels = null;
			if (axis.GetAxisGroup() == AxisGroup.Primary)
			{
				categories = chart.GetCategoryData().GetPrimaryCategories();
				categoryLevels = chart.GetCategoryData().GetPrimaryCategoryLevels();
			}
			else
			{
				categories = chart.GetCategoryData().GetSecondaryCategories();
				categoryLevels = chart.GetCategoryData().GetSecondaryCategoryLevels();
			}
			bool linked = false;
			if (labelStyle.LinkedSource && categories.Count > 0)
				linked = true;
			//
			//Major tick label
			//
			for (int j = 0; j < categoryCount; j++)
			{
				// With 75-pixel divisions and labels between ticks, j=0 gives 75+37.5. The label Y
				// below then becomes Y+300-112.5+75 = Y+262.5, the centre of the bottom band. With
				// labels on ticks (4 categories, 100-pixel divisions), j=0 falls exactly on the
				// bottom edge.
				double labelOffset = ((j + 1) * epoch);
				if (axis.AxisBetweenCategories || axis.GetChart().IsDataTableShown)
					labelOffset += (epoch / 2);
				float zPosMid;
				float zPos2;
				float zPos3;
				if (axis.IsPlotOrderReversed)
				{
					// zPos3 is the upper boundary of band j, or the lower boundary when the order
					// is reversed.
					zPos3 = (float)(plotArea.Y + ((j + 1) * epoch));
					zPosMid = (float)((plotArea.Y + labelOffset) - (epoch));
					zPos2 = (float)((plotArea.Y + labelOffset) - (epoch));
				}else
				{
					zPos3 = (float)((plotArea.Y + plotArea.Height) - ((j + 1) * epoch));
					zPosMid = (float)((plotArea.Y + plotArea.Height - labelOffset) + (epoch));
					zPos2 = (float)((plotArea.Y + plotArea.Height - labelOffset) + (epoch));
				}
							
				// A label is drawn only every TickLabelSpacing categories, and only while a label
				// value exists for that index.
				if (axis.LabelPosition != 0 && (j % axis.TickLabelSpacing == 0) && (j < axis.LabelValues.Count))
				{
					string tempp = "";
					Color tempColor = labelStyle.FontColor;
					if (linked == false)
					{
						tempp = FormatLabel(axis, axis.LabelValues[j]);
						tempColor = LabelFormatter.GetValueColor(axis.LabelValues[j], labelStyle.GetNumberFormat(), tempColor);
					}
					else
					{
						// A category without a matching entry in the category list gets an empty
						// format and is not treated as source-linked.
						string sym = j < categories.Count ? ((Trees.DataPoint)categories[j]).GetNumberFormat() : "";
						bool curh = j < categories.Count && ((Trees.DataPoint)categories[j]).IsSourceLinked();
						tempp = LabelFormatter.FormatValue(

						 axis.GetChart().GetFormatSettings(), axis.LabelValues[j], sym, curh

						);
						tempColor = LabelFormatter.GetValueColor(axis.LabelValues[j], sym, tempColor);
					}

					RectangleF labelBounds = new RectangleF((float)(zPos), zPos2 - verticalMargin, axis.LabelAreaWidth, axis.LabelAreaHeight);
					// Angles other than 0 and ±90 go through the rotated-text path, which is
					// anchored at the label's edge point.
					if (labelStyle.Rotation != 0 && labelStyle.Rotation != 90 && labelStyle.Rotation != -90)
					{
						DrawRotatedLabel(

							context, tempp, new PointF((float)zPos1, zPosMid), //Top left of the string
							new SizeF(axis.LabelWidth, axis.LabelHeight), //The bounding box of the string
							labelStyle.Rotation,
							labelStyle.Font,   //The font
							tempColor,  //The font colour
							axis.GetTextOptions());
					}
					else
					{
						
						DrawLabel(

							context, Rectangle.Round(labelBounds), tempp, labelStyle.Rotation, labelStyle.Font, tempColor, alignment

							, TextAlignment.Center);
					}

				}
				// Before the first band, a tick is drawn at the starting edge, plus another half a
				// tick spacing further along.
				if (j == 0)
				{
					float firstTick;
					if (axis.IsPlotOrderReversed) firstTick = plotArea.Y;
					else firstTick = plotArea.Bottom;
					if ((firstTick >= plotArea.Y) && (firstTick <= plotArea.Y + plotArea.Height))
						DrawTickMarks(context, axis, opposite, axisPosition, firstTick);
					float tforz = firstTick;
					if (axis.IsPlotOrderReversed == false) tforz += (float)((epoch * axis.TickMarkSpacing) / 2);
					else tforz -= (float)((epoch * axis.TickMarkSpacing) / 2);

					if ((tforz >= plotArea.Y) && (tforz <= plotArea.Y + plotArea.Height))
						DrawTickMarks(context, axis, opposite, axisPosition, tforz, plotArea);
				}
				// After every TickMarkSpacing categories, a tick is drawn at the band boundary and
				// another half a spacing beyond it, each only if it lies inside the plot.
				if ((j + 1) % axis.TickMarkSpacing == 0)
				{
					if ((zPos3 >= plotArea.Y) && (zPos3 <= plotArea.Y + plotArea.Height)) DrawTickMarks(context, axis, opposite, axisPosition, zPos3);
					float tforz = zPos3;
					if (axis.IsPlotOrderReversed == false) tforz += (float)((epoch * axis.TickMarkSpacing) / 2);
					else tforz -= (float)((epoch * axis.TickMarkSpacing) / 2);

					if ((tforz >= plotArea.Y) && (tforz <= plotArea.Y + plotArea.Height)) DrawTickMarks(context, axis, opposite, axisPosition, tforz, plotArea);
				}
			}
			// Extra category levels are drawn outward from the main labels, each level one gap
			// further out.
			if (categoryLevels != null && categoryLevels.Length > 0 && categories.Count>0 && axis.LabelPosition != 0)
			{
				// The offset grows with the number of levels, so the outermost level clears every
				// inner one.
				float offset = hor * (categoryLevels.Length + 1);
				bool toLeft = false;
				float axisX = plotArea.X;
				if (axis.LabelPosition == 1)
				{
					zPos = plotArea.X - axis.LabelWidth - offset;
					toLeft = true;
					axisX = plotArea.X;
				}
				else if (axis.LabelPosition == 2)
				{
					zPos = plotArea.Right + offset + axis.LabelWidth;
					toLeft = false;
					axisX = plotArea.Right;
				}
				else if (axis.LabelPosition == 3)
				{
					if (opposite)
					{
						zPos = axisPosition + offset + axis.LabelWidth;
						toLeft = false;
					}
					else
					{
						zPos = axisPosition - offset - axis.LabelWidth;
						toLeft = true;
					}
					axisX = axisPosition;
				}
				float zPos3;
				if (axis.IsPlotOrderReversed == false)
					zPos3 = (float) (plotArea.Bottom);
				else
					zPos3 = (float) (plotArea.Y);
				DrawMultiLevelCategoryLabels(
					context, categoryLevels, toLeft, axis, labelStyle, epoch, plotArea, hor, 
					axisX, zPos, zPos3
					);
			}
        }
		/// <summary>
		/// Draws each category level as a column of 90-degree labels. Each label is centred on the
		/// span of categories its point covers, and a boundary line is drawn from axisX out to the
		/// label column.
		/// </summary>
		internal static void DrawMultiLevelCategoryLabels(RenderContext context, ArrayList[] levels,
					bool toLeft, Axis2 axis, LabelStyle labelStyle, double categoryHeight, Rectangle plotArea, float gap, float axisX, float labelX, float startY)
		{
			if(FeatureFlags.IsSet(8792))
				return;
			// Every level starts at the same edge, so the starting Y is kept here to be restored
			// after each level.
			float zPos3 = startY;
			for (int j = 0; j < levels.Length; j++ )
			{
				Size size = new Size(0, 0);
				IList pty = levels[j];
				for (int k = 0; k < pty.Count; k++)
				{
					DataPoint ot = (DataPoint)pty[k];
					// Converts the point's span in categories into pixels. A span of 3 with
					// 75-pixel categories gives 225.
					int tempax = CountCategorySpan(ot);
					float tempcd = (float)(tempax * categoryHeight);
					string tempTitle = LabelFormatter.FormatValue(
						axis.GetChart().GetFormatSettings(), ot.GetValue(), ot.GetNumberFormat(), ot.IsSourceLinked());
					size = TextMeasurer.MeasureRotatedText(axis.GetChart().GetRenderContext(), tempTitle, 90, labelStyle.Font, new SizeF(plotArea.Size.Width, plotArea.Size.Height), TextAlignment.Center, TextAlignment.Center);
					float posi = toLeft ? labelX : (labelX - size.Width);
					float axposition;
					if (axis.IsPlotOrderReversed == false)
						axposition = startY - (tempcd / 2) - (size.Height / 2);
					else
						axposition = startY + (tempcd / 2) - (size.Height / 2);

					RectangleF labelBounds = new RectangleF(posi, axposition, size.Width, size.Height);

					DrawLabel(
						context, Rectangle.Round(labelBounds), tempTitle, 90, labelStyle.Font, labelStyle.FontColor, TextAlignment.Center, TextAlignment.Top);
					PenRenderer.DrawLine(context, axisX, startY, labelX, //Line start point
						startY, axis.GetLinePen());    //Line end point
					if (axis.MajorTickMark != TickMarkKind.None)
					{
						// Separator lines for the point's children run from the axis to just
						// inside this label's text.
						float position = toLeft ? (labelX + (gap + size.Width)) : (labelX - (gap + size.Width));
						DrawGroupSeparators(context, ot.GetChildren(), axisX, position, startY, axis, categoryHeight);
					}

					if (axis.IsPlotOrderReversed == false)
						startY -= tempcd;
					else
						startY += tempcd;
				}
				// Closes the level with a line at the final boundary.
				PenRenderer.DrawLine(context, axisX, startY, labelX, //Line start point
					startY, axis.GetLinePen());    //Line end point

				startY = zPos3;
				// The next level moves outward by the last measured label width plus the gap. An
				// empty level moves it by the gap alone.
				labelX = toLeft ? ((float)(labelX + size.Width + gap)) : ((float)(labelX - size.Width - gap));
			}
		}
		/// <summary>
		/// Draws a horizontal line at each cumulative boundary of the given points, advancing by
		/// each point's span in categories.
		/// </summary>
		private static void DrawGroupSeparators(RenderContext context, DataPointList points, float startX,
			float endX, float startY, Axis2 axis, double categoryHeight)
		{
			float value = startY;
			for (int j = 0; j < points.Count; j++ )
			{
				DataPoint ot = (DataPoint)points[j];

				int tempax = CountCategorySpan(ot);
				float tempcd = (float)(tempax * categoryHeight);
				if (axis.IsPlotOrderReversed == false)
					value -= tempcd;
				else
					value += tempcd;
				PenRenderer.DrawLine(context, startX, value, endX, value, axis.GetLinePen());
			}
		}
		/// <summary>
		/// Draws a horizontal tick at Y=position: the first side extends right of the axis and the
		/// second side extends left of it.
		/// </summary>
		private static void DrawTickMarks(RenderContext context, Axis2 axis, bool opposite,
			float axisPosition, float position, Rectangle plotArea)
		{
			if(!FeatureFlags.IsSet(8796))
				return;
			// The sides are chosen by the same rules as for the minor ticks on the value axis.
			Axis2 crossAxis = GetCrossAxis(axis);
			bool drawFirst = false;
			bool drawSecond = false;
			switch (axis.MinorTickMark)
			{
				case TickMarkKind.Cross:
					drawFirst = true; drawSecond = true;
					break;
				case TickMarkKind.Inside:
					drawFirst = true;if (opposite) { drawFirst = false;drawSecond = true; }
					//if mirro property is true, the tickmark will draw from the other side
					if (crossAxis.IsMirrored)
					{
						if (opposite) { drawFirst = true; drawSecond = false; } else { drawFirst = false; drawSecond = true; }
					}
					break;
				case TickMarkKind.Outside:
					drawSecond = true; if (opposite) { drawSecond = false; drawFirst = true; }
					//if mirro property is true, the tickmark will draw from the other side
					if (crossAxis.IsMirrored)
					{
						if (opposite == false) { drawFirst = true; drawSecond = false; } else { drawFirst = false; drawSecond = true; }
					}
					break;
			}
            if (drawFirst)
                PenRenderer.DrawLine(context, axisPosition, position, axisPosition + axis.GetTickMarkLength(), position, axis.GetLinePen());
            if (drawSecond)
                PenRenderer.DrawLine(context, axisPosition - axis.GetTickMarkLength(), position, axisPosition, position, axis.GetLinePen());
        }

		/// <summary>
		/// Draws a vertical category axis whose categories are dates. Labels and ticks are placed
		/// by counting base units from the axis minimum, and minor ticks are placed between the
		/// major ones.
		/// </summary>
		internal static void DrawDateAxisLabels(RenderContext context, Axis2 axis, bool opposite,
			float axisPosition, Rectangle plotArea)
		{
			// Returns without drawing when flag 8800 is set.
			if(FeatureFlags.IsSet(8800))
				return;
			ArrayList values = axis.LabelValues;
			ChartModel chart = axis.GetChart();
			PenRenderer.DrawLine(context, axisPosition, plotArea.Y, axisPosition, //Line start point
				plotArea.Bottom, axis.GetLinePen());    //Line end point
			//The exact posistion of the label
			float zPos = 0;


			float labelOffset = axis.GetTickLabelStyle().GetOffset();

			TextAlignment alignment = TextAlignment.MiddleRight;
			if (axis.LabelPosition == 1) zPos = plotArea.X - axis.LabelWidth - labelOffset;
			else if (axis.LabelPosition == 2)
			{
				zPos = plotArea.Right + labelOffset;
				alignment = TextAlignment.MiddleLeft;
			}
			else if (axis.LabelPosition == 3)
			{
				if (opposite)
				{
					zPos = axisPosition + labelOffset;
					alignment = TextAlignment.MiddleLeft;
				}
				else zPos = axisPosition - labelOffset - axis.LabelWidth;
			}
			LabelStyle labelStyle = axis.GetTickLabelStyle();
			ArrayList categories;
			ArrayList[] categoryLevels;
			bool categoriesLinked = false;
			if (axis.GetAxisGroup() == AxisGroup.Primary)
			{
				categories = chart.GetCategoryData().GetPrimaryCategories();
				categoryLevels = chart.GetCategoryData().GetPrimaryCategoryLevels();
				categoriesLinked = chart.GetCategoryData().PrimaryCategoriesLinked;
			}
			else
			{
				categories = chart.GetCategoryData().GetSecondaryCategories();
				categoryLevels = chart.GetCategoryData().GetSecondaryCategoryLevels();
				categoriesLinked = chart.GetCategoryData().SecondaryCategoriesLinked;
			}
			bool hasCategoryData = false;
			// Category formats can apply when the label style links to the source or when category
			// levels exist, but only if the category list is non-empty.
			if (labelStyle.LinkedSource && categories.Count > 0)
				hasCategoryData = true;
			if (categoryLevels != null && categoryLevels.Length > 0 && categories.Count > 0)
				hasCategoryData = true;

			//Consider the Date tickmark number on category axis, if axis between categories, the value increse by 1

			int unitCount = 0;
			int maxx = (int)axis.MaxValue;
			int minn = (int)axis.MinValue;
			DateAxisUnit scale = axis.BaseUnitScale;

			// As on the plain category axis, labels on ticks need one division fewer than labels
			// between ticks. Here the divisions are counted in base units between the axis minimum
			// and maximum.
			if (!chart.GetCategoryAxis().AxisBetweenCategories && !chart.IsDataTableShown)
			{
				unitCount = CountUnits(scale, maxx, minn, axis.GetChart().IsDate1904());
				if (unitCount == 0) unitCount = 1;
			}
			else unitCount = CountUnits(scale, maxx, minn, axis.GetChart().IsDate1904()) + 1;
			// For example, if CountUnits returns 10 for a 300-pixel plot, each unit is 30 pixels.
			double epoch = plotArea.Height / (double)(unitCount);

			//draw tickmark and label
			float dinCell = 0;
			float labelY = 0;
			float anchoring = 0;
			if (axis.IsPlotOrderReversed)
				anchoring = plotArea.Y;
			else
				anchoring = (plotArea.Y) + (plotArea.Height);
			for (int j = 0; j < values.Count; j++ )
			{
				int tempX = int.Parse(axis.LabelValues[j].ToString());
				int 
				chk = CountUnits(scale, tempX, minn, axis.GetChart().IsDate1904());
				// Label offset from the edge is units from the minimum times epoch. If CountUnits
				// gives 4, the label sits 120 pixels in.
				float midval = (float)(epoch*chk);
				// dinCell is the pixel length of one major unit starting at this label's value.
				// The tick anchor advances by it for each label.
				dinCell = (float)(epoch * CountUnits(
					scale,
					AddUnits(
						axis.BaseUnitScale, 
						axis.MajorUnitScale,
					(int)axis.MajorUnit, tempX,axis.GetChart().IsDate1904()), tempX,axis.GetChart().IsDate1904()));
				if (axis.AxisBetweenCategories || chart.IsDataTableShown)
					midval += (float)(epoch / 2);
				if (axis.IsPlotOrderReversed)
				{
					anchoring += dinCell;
					labelY = plotArea.Y + midval;
				}
				else
				{
					anchoring -= dinCell;
					labelY = plotArea.Y + plotArea.Height - midval;
				}
				labelY -= axis.LabelHeight / 2f;
				if (axis.LabelPosition != 0)
				{
					if ((j % axis.TickLabelSpacing) == 0)
					{
						string tempp = "";
						Color tempColor = labelStyle.FontColor;
						// The axis format is the default. A linked category whose axis index
						// equals the label value replaces it with that category's own format.
						if (hasCategoryData == false || categoriesLinked == false)
						{
							tempp = FormatLabel(axis, axis.LabelValues[j]);
							tempColor = LabelFormatter.GetValueColor(axis.LabelValues[j], labelStyle.GetNumberFormat(), tempColor);
						}
						else
						{
							string sym = "";
							bool curh = false;

							tempp = FormatLabel(axis, axis.LabelValues[j]);
							tempColor = LabelFormatter.GetValueColor(axis.LabelValues[j], labelStyle.GetNumberFormat(), tempColor);
							foreach (Trees.DataPoint ot in categories)
							{
								if (AxisLayout.ToAxisIndex(ot.GetValue(), chart.IsDate1904()) == Convert.ToInt32(axis.LabelValues[j]))
								{
									sym = ot.GetNumberFormat();
									curh = ot.IsSourceLinked();
									tempp = LabelFormatter.FormatValue(

									 axis.GetChart().GetFormatSettings(), axis.LabelValues[j], sym, curh

									);
									tempColor = LabelFormatter.GetValueColor(axis.LabelValues[j], sym, tempColor);
									break;
								}
							}
						}
						RectangleF bounds = new RectangleF((float)(zPos), labelY, axis.LabelWidth, axis.LabelHeight);
						DrawLabel(

							context, Rectangle.Round(bounds), tempp, labelStyle.Rotation, labelStyle.Font, tempColor, alignment

							, TextAlignment.Center);

					}
				}
				// The tick is drawn at the advanced anchor, for every TickMarkSpacing-th label, if
				// it lies inside the plot.
				if (j % axis.TickMarkSpacing == 0 && (anchoring >= plotArea.Y && anchoring <= plotArea.Y + plotArea.Height)) DrawTickMarks(context, axis, opposite, axisPosition, anchoring);
			}

			float lastY = 0;
			if (axis.IsPlotOrderReversed)
				lastY = plotArea.Y;
			else
				lastY = plotArea.Y + plotArea.Height;
			// basex walks forward by minor units from the minimum, and ofvalue holds the next
			// major boundary.
			int basex = minn;
			int ofvalue = AddUnits(
						axis.BaseUnitScale,
						axis.MajorUnitScale,
					(int)axis.MajorUnit,minn, axis.GetChart().IsDate1904());
			do
			{
				bool drawMinor = true;
				int nextValue = AddUnits(
						axis.BaseUnitScale,
						axis.MinorUnitScale,
					(int)axis.MinorUnit, basex, axis.GetChart().IsDate1904());
				// A minor step landing on a major boundary draws no minor tick and moves the
				// boundary on by one major unit.
				if (nextValue == ofvalue)
				{
					drawMinor = false;
					ofvalue = AddUnits(
						axis.BaseUnitScale,
						axis.MajorUnitScale,
					(int)axis.MajorUnit, ofvalue, axis.GetChart().IsDate1904());
				}
				// If the minor step has passed the boundary, the boundary moves on by one more
				// major unit.
				if (nextValue >= ofvalue)
					ofvalue = AddUnits(
						axis.BaseUnitScale,
						axis.MajorUnitScale,
					(int)axis.MajorUnit, ofvalue, axis.GetChart().IsDate1904());
				// Moves the tick position by the base units between the previous and the new
				// value.
				float tempyy = (float)(epoch * CountUnits(scale, nextValue, basex, axis.GetChart().IsDate1904()));
				if (axis.IsPlotOrderReversed)
					lastY += tempyy;
				else
					lastY -= tempyy;
				if (drawMinor && lastY >= plotArea.Y && lastY <= plotArea.Y + plotArea.Height)
					DrawTickMarks(context, axis, opposite, axisPosition, lastY, plotArea);
				// A minor unit that adds zero units would never move the position.
				if (nextValue == basex)
					break;
				basex = nextValue;
			} while (lastY >= plotArea.Y && lastY <= plotArea.Y + plotArea.Height);
		}
    }
}
