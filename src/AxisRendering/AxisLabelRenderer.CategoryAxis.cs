/*
 * Draws a horizontal category axis: its line, its labels, its major and minor ticks and, when the
 * chart supplies them, stacked levels of a category tree. Date (time-scale) axes take a separate
 * path that places labels by counting day, month or year units between serial day numbers.
 * DrawCategoryAxis finds the label band from LabelSide and the flipped flag and splits the plot
 * width into category slots. For each category it draws the label, then calls DrawMajorTickMark
 * and DrawMinorTickMark, which choose a side of the line from the tick kind, the flip and the
 * cross axis's CrossesAtMaximum. The text helpers turn the render context about a centre or an
 * anchor, then restore it. Many one-line members only forward to these methods.
 */
using TickMarkStyle;
using AxisKind;
using ChartLabelFormatting;
namespace AxisRendering
{
	using System;
using System.Collections;
using System.Drawing;

using AjrOBOr0f1AoA56E2P;
using YK30tDkiKuk6xm1ypoE;
using ro662Em2DvotUNsHHIt;
using PQgEpWNGkbkY4GTM1Z9N;
using ChartRenderModels;
using JobadWmNVINvBga61Lr;
using TextMeasurement;
using mnuX5qtiU3hsUsdCJG8;
using UPUKWvmni3GL82M7IRb;
using AxisLayoutMath;
using DateAxisUnits;
using ChartLayout;
using kiJHktbcnkl9NIYsyeG;
using iDI2HjbWb5DBcCcqVVQ;
using Charting.Pens;
using ChartAxisModel;
using RenderTargets;
using TextAlignments;
using AxisLabelStyles;
using DataPoint = Trees.DataPoint;

internal partial struct AxisLabelRenderer
	{
		/// <summary>
		/// Draws minor ticks along a vertical axis at x = axisX, stepping in y between start and
		/// end. The step is MinorUnit scaled from the value range to the pixel span, and sides
		/// follow the same Cross, Inside and Outside rules as the horizontal tick methods below.
		/// </summary>
		static void DrawMinorTickMarks(
		  RenderContext context,
		  Axis2 axis,
		  bool flipped,
		  float axisX,
		  float start,
		  float end)
		{
			// Returns at once when FeatureFlags.iew(8760) is true.
			if (FeatureFlags.iew(8760))
				return;

            if (axis.MinorTickMark == TickMarkKind.None)
                return;

			// Only the cross axis's CrossesAtMaximum is read from it, to decide which side the
			// ticks face.
			Axis2 crossAxis = GetCrossAxis(axis);

			bool drawInside = false;
			bool drawOutside = false;
			// Cross draws both sides. Inside and Outside swap sides when flipped. When the cross
			// axis has CrossesAtMaximum set, the side is inverted again relative to the flipped choice.
			switch (axis.MinorTickMark)
			{
				case TickMarkKind.Cross:
					drawInside = true;
					drawOutside = true;
					break;
				case TickMarkKind.Inside:
					drawInside = true;
					if (flipped)
					{
						drawInside = false;
						drawOutside = true;
					}
					// Worked case: Inside, not flipped, with CrossesAtMaximum set, gives
					// drawInside false and drawOutside true, so the ticks point left.
					if (crossAxis.CrossesAtMaximum)
					{
						if (flipped)
						{
							drawInside = true;
							drawOutside = false;
						}
						else
						{
							drawInside = false;
							drawOutside = true;
						}
					}
					break;
				case TickMarkKind.Outside:
					drawOutside = true;
					if (flipped)
					{
						drawOutside = false;
						drawInside = true;
					}
					if (crossAxis.CrossesAtMaximum)
					{
						if (!flipped)
						{
							drawInside = true;
							drawOutside = false;
						}
						else
						{
							drawInside = false;
							drawOutside = true;
						}
					}
					break;
			}
			// Example: MinorUnit 10, MinValue 0, MaxValue 50, start 100, end 350 gives 10 / 50 ×
			// 250 = 50 px between ticks.
			float step = (float)(((axis.MinorUnit) / ((axis.MaxValue) - (axis.MinValue)) * (end - start)));
			float origin;
			// In normal order the walk begins at end and moves toward start with a negated step.
			// In reversed order it begins at start and moves toward end.
			if (!(axis.IsPlotOrderReversed))
			{
				origin = end;
				step = -(step);
			}
			else
				origin = start;
			float position = origin;
            // The tick at origin is always drawn. The walk stops as soon as position leaves the
            // start..end span; a step of zero draws only that tick.
            while (true)
            {
                // Inside ticks run right from the axis line (axisX to axisX + length), and outside
                // ticks run left.
                if (drawInside)
                    PenRenderer.DrawLine(context, axisX, position, axisX + axis.GetMinorTickLength(), position, axis.GetLineFormat());
                if (drawOutside)
                    PenRenderer.DrawLine(context, axisX - axis.GetMinorTickLength(), position, axisX, position, axis.GetLineFormat());
                position += step;
                // With the example above in normal order, ticks fall at 350, 300, 250, 200, 150
                // and 100, then 50 is below start and the loop ends: six ticks.
                if (step == 0f || !(start <= position))
                    break;
                if (position > end)
                    break;
            }
		}

		/// <summary>
		/// Lays out a non-date category axis across plotArea at height axisY. It draws the axis
		/// line, then one label per category at the TickLabelSpacing interval, then major and minor
		/// ticks at the TickMarkSpacing interval. Last it draws the category-tree levels, when the
		/// chart has them and labels are shown.
		/// </summary>
		internal static void DrawCategoryAxis(
		  RenderContext context,
		  Axis2 axis,
		  bool flipped,
		  float axisY,
		  Rectangle plotArea,
		  int categoryCount,
		  bool multiLevelOption)
		{
			// Returns unless FeatureFlags.iew(8764) is true.
			if (!FeatureFlags.iew(8764))
				return;
			// Returns when AxisMath.RE3eQZVhk(plotArea) is true.
			if (!(!(AxisMath.RE3eQZVhk(plotArea) != false)))
				return;
			// Date axes are drawn by DrawDateLabels, which includes the axis line, so nothing else
			// here runs for them.
			if (axis.CategoryType == AxisCategoryType.Date)
			{
				DrawDateLabels(context, axis, flipped, axisY, plotArea);
				return;
			}
			PenRenderer.DrawLine(context, (float)plotArea.X, axisY, (float)plotArea.Right, axisY, axis.GetLineFormat());
			float labelTop = 0f;
			TextAlignment labelAlignment = TextAlignment.Top;
			// The gap between the plot edge or axis line and the labels starts from the label
			// style's method_1. When labels are shown, both tick lengths are added. Example: 2 +
			// major 5 + minor 3 = 10.
			float labelOffset = (float)(axis.GetLabelStyle().method_1());
			if (axis.LabelSide != 0)
				labelOffset += (float)(axis.GetMajorTickLength() + axis.GetMinorTickLength());
			float anchorY = 0f;
			// LabelSide 1 puts labels below the plot, 2 above it, and 3 beside the axis line
			// itself, above the line when flipped and below it otherwise. LabelSide 0 shows no
			// labels, and no other value moves labelTop from 0.
			if (axis.LabelSide == 1)
			{
				// Example: plot bottom 300 and offset 10 put both the label top and the rotation
				// anchor at y = 310.
				labelTop = (float)(plotArea.Bottom + labelOffset);
				anchorY = (float)(plotArea.Bottom + labelOffset);
			}
			else if (axis.LabelSide == 2)
			{
				labelAlignment = TextAlignment.Bottom;
				// Labels above the plot are moved up by their own height (LabelHeight) so their
				// bottom edge sits at the offset.
				labelTop = (float)(plotArea.Y - labelOffset - axis.LabelHeight);
				anchorY = (float)(plotArea.Y - labelOffset);
			}
			else if (axis.LabelSide == 3)
			{
				if (flipped)
				{
					// Above the line, the label's bottom edge sits at the offset, so the top moves
					// up by a further LabelHeight, as on side 2.
					labelTop = (float)(axisY - labelOffset - axis.LabelHeight);
					anchorY = (float)(axisY - labelOffset);
					labelAlignment = TextAlignment.Bottom;
				}
				else
				{
					labelTop = (float)(axisY + labelOffset);
					anchorY = (float)(axisY + labelOffset);
				}
			}
			ChartModel model = axis.GetChart();
			model.method_7();
			LabelStyle style = axis.GetLabelStyle();
			ArrayList points = null;
			ArrayList[] levels = null;
			// Position 0 takes the primary category points and levels. Any other position takes
			// the secondary ones.
			if ((int)axis.GetPosition() == 0)
			{
				points = model.method_7().GetPrimaryCategories();
				levels = model.method_7().GetPrimaryCategoryLevels();
			}
			else
			{
				points = model.method_7().GetSecondaryCategories();
				levels = model.method_7().GetSecondaryCategoryLevels();
			}
			// Labels are formatted from the source points when the style is linked to the source
			// or when category levels exist, in both cases only if there are points.
			bool hasLinkedLabels = false;
			if (style.LinkedSource && points.Count > 0)
				hasLinkedLabels = true;
			if (levels != null && levels.Length != 0 && points.Count > 0)
				hasLinkedLabels = true;
			// With labels on the tick marks, count categories span count − 1 gaps. Between tick
			// marks, or with a data table, each category gets its own slot. Example: five
			// categories over 400 px give 100 px in the first case and 80 px in the second. One
			// category on the ticks would give zero gaps, so it is raised to 1.
			int divisions = 0;
			int count = categoryCount;
			// When HasMixedSeries is set, the category count comes from MaxValue, not from the argument.
			if (axis.HasMixedSeries)
				count = (int)(axis.MaxValue);
			if (!(axis.AxisBetweenCategories) && !(model.IsDataTableShown))
			{
				divisions = count - 1;
				if (divisions == 0)
					divisions = 1;
			}
			else
				divisions = count;
			double categoryWidth = (double)plotArea.Width / (double)divisions;
			SizeF labelSize = new SizeF(axis.LabelWidth, axis.LabelHeight);
			float lastMajorX = -1f, lastMinorX = -1f;
			for (int i = 0; i < count; ++i)
			{
				// offset is the distance from the plot edge to the end of the label's slot, pulled
				// back half a slot when labels sit on the ticks. The label rectangle later centres
				// at labelLeft + categoryWidth / 2.
				double offset = (double)((i + 1) * categoryWidth);
				if (!(axis.AxisBetweenCategories) && !(model.IsDataTableShown))
					offset -= categoryWidth / 2.0;
				// Example with labels on the ticks, width 100, i = 0: offset is 50, labelLeft is X
				// − 50, and the label centres on X. Between the ticks, with width 80: labelLeft is
				// X and the centre is X + 40. majorX is always the slot's far edge. labelCenter is
				// always the slot's middle, even when labels sit on the ticks.
				float majorX, labelLeft, labelCenter;
				if (!(axis.IsPlotOrderReversed))
				{
					majorX = (float)(plotArea.X + (i + 1) * categoryWidth);
					labelLeft = (float)(plotArea.X + offset - categoryWidth);
					labelCenter = (float)(plotArea.X + (i + 1) * categoryWidth - categoryWidth / 2.0);
				}
				else
				{
					// Reversed order mirrors every position from the plot's right edge.
					majorX = (float)(plotArea.X + plotArea.Width - (i + 1) * categoryWidth);
					labelLeft = (float)(plotArea.X + plotArea.Width - offset);
					labelCenter = (float)(plotArea.X + plotArea.Width - (i + 1) * categoryWidth + categoryWidth / 2.0);
				}
				// A label is drawn only for every TickLabelSpacing-th category, and only where
				// Labels has an entry. Extra categories get ticks but no text.
				if (axis.LabelSide != 0 && i % axis.TickLabelSpacing == 0 && i < axis.Labels.Count)
				{
					// Unlinked labels use the style's number format. Linked labels use the
					// matching point's name as the format string and its IsEnabled flag.
					// Categories past the last point get an empty format and false.
					string text = "";
					Color color = style.FontColor;
					if (!(hasLinkedLabels))
					{
						text = FormatAxisValue(axis, axis.Labels[i]);
						color = LabelFormatter.cts(axis.Labels[i], style.GetNumberFormat(), color);
					}
					else
					{
						string format = "";
						bool sourceLinked = false;
						format = i < points.Count ? ((DataPoint)points[i]).GetName() : "";
						sourceLinked = i < points.Count ? ((DataPoint)points[i]).IsEnabled() : false;
						text = LabelFormatter.ctr(axis.GetChart().GetFormatSettings(), axis.Labels[i], format, sourceLinked);
						color = LabelFormatter.cts(axis.Labels[i], format, color);
					}
					float labelHeight = axis.LabelHeight;
					Size measured = TextMeasurer.MeasureRotatedText(context, text, style.Rotation, style.Font, labelSize, TextAlignment.Center, TextAlignment.Center);
					// The label height never exceeds LabelHeight. It shrinks to the measured height
					// when the text is shorter.
					if (measured.Height < axis.LabelHeight)
						labelHeight = measured.Height;
					// The rectangle has width LabelWidth and is centred on the label's slot
					// position. Its height is the clamped labelHeight.
					RectangleF rect = new RectangleF((float)(labelLeft + categoryWidth / 2.0 - (double)axis.LabelWidth / 2.0), labelTop, axis.LabelWidth, labelHeight);
					if (style.Rotation == 0 || style.Rotation == 90 || style.Rotation == -90)
					{
						TextAlignment horizontal = TextAlignment.Center;
						TextAlignment vertical = TextAlignment.Center;
						// For ±90° the text runs up the rectangle, so its wrapped size is measured
						// in a box with width and height swapped. The rectangle is then raised by
						// half of (rotated height − wrapped width). Example: 60 and 40 raise it 10
						// px.
						if (style.Rotation == 90 || style.Rotation == -90)
						{
							Size rotatedSize = TextMeasurer.MeasureRotatedText(context, text, style.Rotation, style.Font, rect.Size, horizontal, vertical);
							SizeF wrappedSize = TextMeasurer.MeasureWrappedText(context, text, style.Font, new SizeF(rect.Height, rect.Width));
							RectangleF rotatedRect = new RectangleF((float)((double)labelLeft + categoryWidth / 2.0 - rotatedSize.Width / 2), labelTop, (float)rotatedSize.Width, (float)rotatedSize.Height);
							rotatedRect.Y -= (float)((rotatedSize.Height - wrappedSize.Width) / 2.0);
							DrawLabel(context, Rectangle.Round(rotatedRect), text, style.Rotation, style.Font, color, horizontal, vertical);
						}
						else
							DrawLabel(context, Rectangle.Round(rect), text, style.Rotation, style.Font, color, horizontal, vertical);
					}
					else if (style.Rotation == 255)
					{
						// Rotation 255 goes to DrawWrappedText, centred on the slot middle with
						// the full LabelWidth × LabelHeight box.
						TextMeasurer.DrawWrappedText(context, text, style.Font, color, labelCenter, labelTop, axis.LabelWidth, axis.LabelHeight);
					}
					else
					{
						// Any other angle hangs from the anchor at the slot middle and anchorY.
						// The axis's label alignment decides whether the text ends or starts
						// there.
						DrawRotatedLabel(context, text, new PointF(labelCenter, anchorY), new SizeF(axis.LabelWidth, labelHeight), style.Rotation, style.Font, color, axis.GetLabelAlignment());
					}
				}
				// Ticks are otherwise drawn at slot far edges, so the plot's start edge (left, or
				// right when reversed) gets its major tick here.
				if (i == 0)
				{
					float firstX;
					if (!(axis.IsPlotOrderReversed))
						firstX = (float)(plotArea.X);
					else
						firstX = (float)(plotArea.Right);
					if (firstX >= plotArea.X && firstX <= plotArea.X + plotArea.Width)
						DrawMajorTickMark(context, axis, flipped, firstX, axisY, plotArea);
					// The matching minor tick lies half a tick group before the start edge, and
					// the strict bounds test drops any point outside the plot.
					float firstMinorX = firstX;
					if (!(axis.IsPlotOrderReversed))
						firstMinorX -= (float)(categoryWidth * axis.TickMarkSpacing / 2.0);
					else
						firstMinorX += (float)(categoryWidth * axis.TickMarkSpacing / 2.0);
					if (firstMinorX > plotArea.X && firstMinorX < plotArea.X + plotArea.Width)
						DrawMinorTickMark(context, axis, flipped, firstMinorX, axisY, plotArea);
				}
				// Every TickMarkSpacing-th category gets a major tick at its slot end and a minor
				// tick halfway back across the group. Example: spacing 2 and width 50 give, at i =
				// 1, a major tick at X + 100 and a minor tick at X + 50.
				if ((i + 1) % axis.TickMarkSpacing == 0)
				{
					// Major ticks may sit exactly on the plot edges (inclusive test). A tick
					// within half a line width of the last drawn one is skipped so that ticks on
					// the same spot are not drawn twice.
					if (majorX >= plotArea.X && majorX <= plotArea.X + plotArea.Width && System.Math.Abs(lastMajorX - majorX) > (float)axis.GetLineFormat().LineStyle.Width / 2.0)
					{
						DrawMajorTickMark(context, axis, flipped, majorX, axisY, plotArea);
						lastMajorX = majorX;
					}
					float minorX = majorX;
					if (!(axis.IsPlotOrderReversed))
						minorX -= (float)(categoryWidth * axis.TickMarkSpacing / 2.0);
					else
						minorX += (float)(categoryWidth * axis.TickMarkSpacing / 2.0);
					// Minor ticks use strict bounds, so none is drawn on a plot edge.
					if (minorX > plotArea.X && minorX < plotArea.X + plotArea.Width && System.Math.Abs(lastMinorX - minorX) > (float)axis.GetLineFormat().LineStyle.Width / 2.0)
					{
						DrawMinorTickMark(context, axis, flipped, minorX, axisY, plotArea);
						lastMinorX = minorX;
					}
				}
			}
			if (levels != null && levels.Length != 0 && points.Count > 0 && axis.LabelSide != 0)
			{
				// The levels band is one offset per level plus one. Example: two levels with
				// offset 10 give 30 px.
				float levelsHeight = (float)((levels.Length + 1) * labelOffset);
				IList firstLevel = levels[0];
				// The first item of the first level is measured unrotated, and its height is used
				// only for LabelSide 3 placement. This needs a non-empty first level.
				DataPoint firstPoint = (DataPoint)firstLevel[0];
				string text = LabelFormatter.ctr(axis.GetChart().GetFormatSettings(), firstPoint.GetValue(), firstPoint.GetName(), firstPoint.IsEnabled());
				RenderContext measureContext = axis.GetChart().GetRenderContext();
				string measuredText = text;
				int rotation = 0;
				Font font = style.Font;
				float maxWidth = plotArea.Size.Width;
				Size textSize = TextMeasurer.MeasureRotatedText(measureContext, measuredText, rotation, font, new SizeF(maxWidth, (float)plotArea.Size.Height), TextAlignment.Center, TextAlignment.Center);
				float levelLineY = 0f;
				// add tells DrawMultiLevelLabels whether levels stack downward (false) or upward (true) from
				// labelTop.
				bool add = true;
				if (axis.LabelSide == 1)
				{
					// Below the plot, labelTop starts beyond every level (example: 300 + 30 + 15 =
					// 345). Passing false makes DrawMultiLevelLabels place each level's text above
					// levelY and then move levelY up toward the plot.
					labelTop = (float)(plotArea.Bottom + levelsHeight + axis.LabelHeight);
					levelLineY = (float)(plotArea.Bottom);
					add = false;
				}
				else if (axis.LabelSide == 2)
				{
					// Above the plot, labelTop starts beyond the levels on the upper side. Passing
					// true places text below levelY and moves levelY down toward the plot.
					labelTop = (float)(plotArea.Y - levelsHeight - axis.LabelHeight);
					levelLineY = (float)(plotArea.Y);
					add = true;
				}
				else if (axis.LabelSide == 3)
				{
					if (flipped)
					{
						// Beside the axis line the start point is pulled back by one measured text
						// height toward the line.
						labelTop = axisY - levelsHeight - axis.LabelHeight + (float)textSize.Height;
						add = true;
					}
					else
					{
						labelTop = axisY + levelsHeight + axis.LabelHeight - (float)textSize.Height;
						add = false;
					}
					levelLineY = axisY;
				}
				// The tree starts at the same edge as the category slots: left in normal order,
				// right when reversed.
				float startX;
				if (!(axis.IsPlotOrderReversed))
					startX = plotArea.X;
				else
					startX = plotArea.Right;
				DrawMultiLevelLabels(context, levels, startX, (float)labelTop, (float)labelOffset, add, axis, categoryWidth, style, labelAlignment, levelLineY, plotArea, multiLevelOption);
			}
		}

		/// <summary>
		/// Draws a major tick of length GetMajorTickLength at x. It picks a side of the horizontal axis with
		/// the same rules as the minor ticks.
		/// </summary>
		static void DrawMajorTickMark(
		  RenderContext context,
		  Axis2 axis,
		  bool flipped,
		  float x,
		  float axisY,
		  Rectangle plotArea)
		{
			// Returns at once when FeatureFlags.iew(8768) is true.
			if (FeatureFlags.iew(8768))
				return;
			Axis2 crossAxis = GetCrossAxis(axis);
			bool drawInside = false;
			bool drawOutside = false;
			switch (axis.MajorTickMark)
			{
				case TickMarkKind.Cross:
					drawInside = true;
					drawOutside = true;
					break;
				case TickMarkKind.Inside:
					drawInside = true;
					if (flipped)
					{
						drawInside = false;
						drawOutside = true;
					}
					if (crossAxis.CrossesAtMaximum)
					{
						if (flipped)
						{
							drawInside = true;
							drawOutside = false;
						}
						else
						{
							drawInside = false;
							drawOutside = true;
						}
					}
					break;
				case TickMarkKind.Outside:
					drawOutside = true;
					if (flipped)
					{
						drawOutside = false;
						drawInside = true;
					}
					if (crossAxis.CrossesAtMaximum)
					{
						if (!flipped)
						{
							drawInside = true;
							drawOutside = false;
						}
						else
						{
							drawInside = false;
							drawOutside = true;
						}
					}
					break;
			}
			// Inside ticks go up from axisY by the major length and outside ticks go down.
			// Example: Outside and flipped, with CrossesAtMaximum clear, draws only the upward
			// tick.
			if (drawInside)
				PenRenderer.DrawLine(context, x, (float)(axisY - axis.GetMajorTickLength()), x, axisY, axis.GetLineFormat());
			if (drawOutside)
				PenRenderer.DrawLine(context, x, axisY, x, (float)(axisY + axis.GetMajorTickLength()), axis.GetLineFormat());
		}

		/// <summary>
		/// Draws a minor tick of length GetMinorTickLength at x, using the same side rules as the major
		/// ticks.
		/// </summary>
		static void DrawMinorTickMark(
		  RenderContext context,
		  Axis2 axis,
		  bool flipped,
		  float x,
		  float axisY,
		  Rectangle plotArea)
		{
			// Returns unless FeatureFlags.iew(8772) is true.
			if (!FeatureFlags.iew(8772))
				return;
			Axis2 crossAxis = GetCrossAxis(axis);
			bool drawInside = false;
			bool drawOutside = false;
			switch (axis.MinorTickMark)
			{
				case TickMarkKind.Cross:
					drawInside = true;
					drawOutside = true;
					break;
				case TickMarkKind.Inside:
					drawInside = true;
					if (flipped)
					{
						drawInside = false;
						drawOutside = true;
					}
					if (crossAxis.CrossesAtMaximum)
					{
						if (flipped)
						{
							drawInside = true;
							drawOutside = false;
						}
						else
						{
							drawInside = false;
							drawOutside = true;
						}
					}
					break;
				case TickMarkKind.Outside:
					drawOutside = true;
					if (flipped)
					{
						drawOutside = false;
						drawInside = true;
					}
					if (crossAxis.CrossesAtMaximum)
					{
						if (!flipped)
						{
							drawInside = true;
							drawOutside = false;
						}
						else
						{
							drawInside = false;
							drawOutside = true;
						}
					}
					break;
			}
			// Same vertical tick geometry as DrawMajorTickMark, but with the minor length and the
			// MinorTickMark kind.
			if (drawInside)
				PenRenderer.DrawLine(context, x, (float)(axisY - axis.GetMinorTickLength()), x, axisY, axis.GetLineFormat());
			if (drawOutside)
				PenRenderer.DrawLine(context, x, axisY, x, (float)(axisY + axis.GetMinorTickLength()), axis.GetLineFormat());
		}

		/// <summary>
		/// Draws a date axis. Category values are integers, and spacing comes from CountUnits unit
		/// counts between dates, not from the category index.
		/// </summary>
		internal static void DrawDateLabels(
		  RenderContext context,
		  Axis2 axis,
		  bool flipped,
		  float axisY,
		  Rectangle plotArea)
		{
			// Returns unless FeatureFlags.iew(8776) is true.
			if (!FeatureFlags.iew(8776))
				return;
			ArrayList categories = axis.Labels;
			ChartModel model = axis.GetChart();
			PenRenderer.DrawLine(context, (float)plotArea.X, axisY, (float)plotArea.Right, axisY, axis.GetLineFormat());
			float labelTop = 0f;
			// Unlike the category path, only the major tick length is added to the label gap.
			float labelOffset = (float)axis.GetLabelStyle().method_1();
			if (axis.LabelSide != 0)
				labelOffset += (float)axis.GetMajorTickLength();
			float anchorY = 0f;
			if (axis.LabelSide == 1)
			{
				labelTop = (float)(plotArea.Bottom + labelOffset);
				anchorY = (float)(plotArea.Bottom + labelOffset);
			}
			else if (axis.LabelSide == 2)
			{
				labelTop = (float)(plotArea.Y - labelOffset - axis.LabelHeight);
				anchorY = (float)(plotArea.Y - labelOffset);
			}
			else if (axis.LabelSide == 3)
			{
				if (flipped)
				{
					labelTop = (float)(axisY - labelOffset - axis.LabelHeight);
					anchorY = (float)(axisY - labelOffset);
				}
				else
				{
					labelTop = (float)(axisY + labelOffset);
					anchorY = (float)(axisY + labelOffset);
				}
			}
			LabelStyle style = axis.GetLabelStyle();
			bool useSourceFormat = false;
			ArrayList points = null;
			ArrayList[] levels = null;
			// useSourceFormat comes from the category source's HasPrimary or HasSecondary flag.
			// Linked formatting below needs both it and hasLinkedLabels.
			if ((int)axis.GetPosition() == 0)
			{
				points = model.method_7().GetPrimaryCategories();
				levels = model.method_7().GetPrimaryCategoryLevels();
				useSourceFormat = model.method_7().HasPrimary;
			}
			else
			{
				points = model.method_7().GetSecondaryCategories();
				levels = model.method_7().GetSecondaryCategoryLevels();
				useSourceFormat = model.method_7().HasSecondary;
			}
			bool hasLinkedLabels = false;
			if (style.LinkedSource && points.Count > 0)
				hasLinkedLabels = true;
			if (levels != null && levels.Length != 0 && points.Count > 0)
				hasLinkedLabels = true;
			int divisions = 0;
			int maxValue = (int)axis.MaxValue;
			int minValue = (int)axis.MinValue;
			DateAxisUnit baseUnit = axis.BaseUnitScale;
			// Divisions count base units from MinValue to MaxValue, plus one when categories sit
			// between ticks. Example: Days from 100 to 130 give 30, or 31 between, so 300 px gives
			// 10 or about 9.7 px per day. This test reads method_1's AxisBetweenCategories, while
			// the loop below reads the axis's own.
			if (!(model.method_1().AxisBetweenCategories) && !(model.IsDataTableShown))
			{
				divisions = CountUnits(baseUnit, maxValue, minValue, axis.GetChart().IsDate1904());
				if (divisions == 0)
					divisions = 1;
			}
			else
				divisions = CountUnits(baseUnit, maxValue, minValue, axis.GetChart().IsDate1904()) + 1;
			double unitWidth = (double)plotArea.Width / (double)divisions;
			float majorStep = 0f;
			float labelX = 0f;
			float anchorX = 0f;
			float majorX = 0f;
			if (axis.IsPlotOrderReversed)
				majorX = (float)plotArea.X + plotArea.Width;
			else
				majorX = (float)plotArea.X;
			SizeF labelSize = new SizeF(axis.LabelWidth, axis.LabelHeight);
			int index = 0;
			// Each label must parse as an integer serial. int.Parse throws FormatException
			// otherwise.
			while (index < categories.Count)
			{
				int value = int.Parse(axis.Labels[index].ToString());
				// A label's x is its unit distance from MinValue. Example: value 110, min 100 and
				// 10 px per day give 100 px, or 105 between ticks.
				int units = CountUnits(baseUnit, value, minValue, axis.GetChart().IsDate1904());
				float distance = (float)(unitWidth * units);
				// majorStep is the width of the base units from this label to one MajorUnit of
				// MajorUnitScale later. majorX moves by it before the tick test, so the first
				// major tick falls one step in from the edge, not on it.
				majorStep = (float)(unitWidth * CountUnits(baseUnit, AddUnits(axis.BaseUnitScale, axis.MajorUnitScale, (int)axis.MajorUnit, value, axis.GetChart().IsDate1904()), value, axis.GetChart().IsDate1904()));
				if (axis.AxisBetweenCategories || model.IsDataTableShown)
					distance += (float)(unitWidth / 2.0);
				if (axis.IsPlotOrderReversed)
				{
					labelX = (float)plotArea.X + plotArea.Width - distance;
					anchorX = labelX;
					majorX -= majorStep;
				}
				else
				{
					labelX = (float)plotArea.X + distance;
					anchorX = labelX;
					majorX += majorStep;
				}
				if (axis.LabelSide != 0 && index % axis.TickLabelSpacing == 0)
				{
					string text = "";
					Color color = style.FontColor;
					// The first point whose value, mapped by AxisLayout.ToAxisIndex, equals the
					// label's integer supplies the format and the IsEnabled flag. If no point
					// matches, the number-format text set just before is kept.
					if (hasLinkedLabels && useSourceFormat != false)
					{
						string format = "";
						bool sourceLinked = false;
						text = FormatAxisValue(axis, (object)(axis.Labels[index]));
						color = LabelFormatter.cts(axis.Labels[index], style.GetNumberFormat(), color);
						IEnumerator enumerator = points.GetEnumerator();
						try
						{
							while (enumerator.MoveNext())
							{
								DataPoint point = (DataPoint)enumerator.Current;
								if (AxisLayout.ToAxisIndex(point.GetValue(), model.IsDate1904()) == Convert.ToInt32(axis.Labels[index]))
								{
									format = point.GetName();
									sourceLinked = point.IsEnabled();
									text = LabelFormatter.ctr(axis.GetChart().GetFormatSettings(), (object)(axis.Labels[index]), format, sourceLinked);
									color = LabelFormatter.cts(axis.Labels[index], format, color);
									break;
								}
							}
						}
						finally
						{
							IDisposable disposable = enumerator as IDisposable;
							if (disposable != null)
								disposable.Dispose();
						}
					}
					else
					{
						text = FormatAxisValue(axis, (object)(axis.Labels[index]));
						color = LabelFormatter.cts(axis.Labels[index], style.GetNumberFormat(), color);
					}
					float labelHeight = axis.LabelHeight;
					Size measured = TextMeasurer.MeasureRotatedText(context, text, style.Rotation, style.Font, labelSize, TextAlignment.Center, TextAlignment.Center);
					if (measured.Height < axis.LabelHeight)
						labelHeight = measured.Height;
					RectangleF rect = new RectangleF((float)(labelX - axis.LabelWidth / 2.0), labelTop, axis.LabelWidth, labelHeight);
					// Here 255 and every other non-right angle go to DrawRotatedLabel at (anchorX,
					// anchorY). There is no wrapped-text case.
					if (style.Rotation == 0 || style.Rotation == 90 || style.Rotation == -90)
					{
						DrawLabel(context, Rectangle.Round(rect), text, style.Rotation, style.Font, color, TextAlignment.Center, TextAlignment.Center);
					}
					else
					{
						DrawRotatedLabel(context, text, new PointF(anchorX, anchorY), new SizeF(axis.LabelWidth, labelHeight), style.Rotation, style.Font, color, axis.GetLabelAlignment());
					}
				}
				if (index % axis.TickMarkSpacing == 0)
				{
					if (majorX >= plotArea.X && majorX <= plotArea.X + plotArea.Width)
						DrawMajorTickMark(context, axis, flipped, majorX, axisY, plotArea);
				}
				index++;
			}
			// Minor ticks are walked separately from the labels, starting at the plot edge with
			// previous = MinValue. nextMajor tracks where a major tick falls, so no minor tick is
			// drawn there.
			float minorX;
			if (axis.IsPlotOrderReversed)
				minorX = (float)(plotArea.X + plotArea.Width);
			else
				minorX = (float)plotArea.X;
			int previous = minValue;
			int nextMajor = AddUnits(axis.BaseUnitScale, axis.MajorUnitScale, (int)axis.MajorUnit, minValue, axis.GetChart().IsDate1904());
            while (true)
            {
                bool drawTick = true;
                // Example: Days, minor 1, major 7, min 100. Ticks are drawn for 101 to 106. At 107
                // next equals nextMajor, so that tick is skipped and nextMajor becomes 114.
                int next = AddUnits(axis.BaseUnitScale, axis.MinorUnitScale, (int)axis.MinorUnit, previous, axis.GetChart().IsDate1904());
                if (next == nextMajor)
                {
                    drawTick = false;
                    nextMajor = AddUnits(axis.BaseUnitScale, axis.MajorUnitScale, (int)axis.MajorUnit, nextMajor, axis.GetChart().IsDate1904());
                }
                // When the minor unit steps past a major point without landing on it, nextMajor is
                // moved one major unit on.
                if (next >= nextMajor)
                    nextMajor = AddUnits(axis.BaseUnitScale, axis.MajorUnitScale, (int)axis.MajorUnit, nextMajor, axis.GetChart().IsDate1904());
                // The x step counts base units between previous and next, so uneven months or
                // years give uneven spacing.
                float step = (float)(unitWidth * CountUnits(baseUnit, next, previous, axis.GetChart().IsDate1904()));
                if (axis.IsPlotOrderReversed)
                    minorX -= step;
                else
                    minorX += step;
                if (drawTick && minorX >= (float)plotArea.X && minorX <= (float)(plotArea.X + plotArea.Width))
                    DrawMinorTickMark(context, axis, flipped, minorX, axisY, plotArea);
                // A minor unit that adds zero units would never move the position.
                if (next == previous)
                    break;
                previous = next;
                if (!(minorX >= (float)plotArea.X))
                    break;
                if (!(minorX <= (float)(plotArea.X + plotArea.Width)))
                    break;
            }
        }

		// Dates on a time-scale axis are serial day numbers of the 1900 or the 1904 date system.

		/// <summary>
		/// The date of a serial day number.
		/// </summary>
		internal static DateTime SerialToDate(int serial, bool date1904)
		{
			// Delegates to AxisMath.WZKj0Af7I with the serial and the date-system flag.
			return AxisMath.WZKj0Af7I(serial, date1904);
		}

		/// <summary>
		/// The serial day number of a date.
		/// </summary>
		internal static int DateToSerial(DateTime date, bool date1904)
		{
			// In the 1904 system the serial is the number of whole days since 1 Jan 1904. The time
			// of day is dropped by .Date.
			if (date1904)
				return (int)(date.Date - new DateTime(1904, 1, 1)).TotalDays;
			// In the 1900 system the count runs from 30 Dec 1899. Example: 1 Jan 1900 is 2 days on
			// and gives serial 1. 28 Feb gives 59, and 1 Mar gives 61, so 60 is never returned.
			int serial = (int)(date.Date - new DateTime(1899, 12, 30)).TotalDays;
			// The 1900 system counts a 29 February 1900 that never was: serial 60.
			return serial < 61 ? serial - 1 : serial;
		}

		/// <summary>
		/// The first day of the unit (the day, the month or the year) that holds the date.
		/// </summary>
		internal static int ToUnitValue(DateAxisUnit unit, int serial, bool date1904)
		{
			// Example: a serial for 15 March maps to the serial for 1 March under Months, and to 1
			// January under Years. Under Days it is returned unchanged.
			if (unit == DateAxisUnit.Days)
				return serial;
			DateTime date = SerialToDate(serial, date1904);
			date = unit == DateAxisUnit.Months ? new DateTime(date.Year, date.Month, 1) : new DateTime(date.Year, 1, 1);
			return DateToSerial(date, date1904);
		}

		/// <summary>
		/// Both names return the start of the unit, so neither rounds up.
		/// </summary>
		internal static int RoundToUnit(DateAxisUnit unit, int serial, bool date1904) { return ToUnitValue(unit, serial, date1904); }
		internal static int TruncateToUnit(DateAxisUnit unit, int serial, bool date1904) { return ToUnitValue(unit, serial, date1904); }

		/// <summary>
		/// The date count units (of unit) after the date, taken to the first day of its base unit.
		/// </summary>
		internal static int AddUnits(DateAxisUnit baseUnit, DateAxisUnit unit, int count, int serial, bool date1904)
		{
			// Days are plain serial arithmetic. Months and years go through DateTime.AddMonths and
			// AddYears, which clamp to the month's last day (31 Jan + 1 month = end of February).
			int result;
			if (unit == DateAxisUnit.Days)
			{
				result = serial + count;
			}
			else
			{
				DateTime date = SerialToDate(serial, date1904);
				date = unit == DateAxisUnit.Months ? date.AddMonths(count) : date.AddYears(count);
				result = DateToSerial(date, date1904);
			}
			// Snapping to the base unit can undo a small step. Example: base Months, plus 10 days
			// from 1 March gives 11 March, which snaps back to 1 March, equal to the input. The
			// minor-tick loop's next == previous check depends on this.
			return ToUnitValue(baseUnit, result, date1904);
		}

		internal static int AddTimeUnits(DateAxisUnit baseUnit, DateAxisUnit unit, int count, int serial, bool date1904) { return AddUnits(baseUnit, unit, count, serial, date1904); }
		internal static int GetNextCategoryValue(DateAxisUnit baseUnit, DateAxisUnit unit, int count, int serial, bool date1904) { return AddUnits(baseUnit, unit, count, serial, date1904); }
		internal static int GetNextMajorUnit(DateAxisUnit baseUnit, DateAxisUnit unit, int count, int serial, bool date1904) { return AddUnits(baseUnit, unit, count, serial, date1904); }

		/// <summary>
		/// The number of whole units from the earlier date to the later one.
		/// </summary>
		internal static int CountUnits(DateAxisUnit unit, int later, int earlier, bool date1904)
		{
			// Days give the raw serial difference.
			if (unit == DateAxisUnit.Days)
				return later - earlier;
			DateTime to = SerialToDate(later, date1904);
			DateTime from = SerialToDate(earlier, date1904);
			if (unit == DateAxisUnit.Months)
				return (to.Year - from.Year) * 12 + to.Month - from.Month;
			return to.Year - from.Year;
		}

		internal static int CountTimeUnits(DateAxisUnit unit, int later, int earlier, bool date1904) { return CountUnits(unit, later, earlier, date1904); }
		internal static int GetUnitDifference(DateAxisUnit unit, int later, int earlier, bool date1904) { return CountUnits(unit, later, earlier, date1904); }
		internal static int GetCategoryUnitCount(DateAxisUnit unit, int later, int earlier, bool date1904) { return CountUnits(unit, later, earlier, date1904); }
		internal static int GetCategorySlotCount(DateAxisUnit unit, int later, int earlier, bool date1904) { return CountUnits(unit, later, earlier, date1904); }
		internal static int GetNumCategoryLabels(DateAxisUnit unit, int later, int earlier, bool date1904) { return CountUnits(unit, later, earlier, date1904); }

		/// <summary>
		/// The axis value as the label text: formatted with the number format of the labels.
		/// </summary>
		internal static string FormatAxisValue(Axis2 axis, object value)
		{
			// A null value gives an empty label. A null label style gives an empty format and
			// unlinked formatting.
			if (value == null)
				return "";
			LabelStyle style = axis.GetLabelStyle();
			string format = style == null ? "" : style.GetNumberFormat();
			return LabelFormatter.Format(axis.GetChart().GetFormatSettings(), value, format, style != null && style.LinkedSource);
		}

		internal static string FormatLabel(Axis2 axis, object value) { return FormatAxisValue(axis, value); }
		internal static string FormatCategoryLabel(Axis2 axis, object value) { return FormatAxisValue(axis, value); }
		internal static string FormatTickLabel(Axis2 axis, object value) { return FormatAxisValue(axis, value); }

		/// <summary>
		/// Draws the text in the rectangle, turned by the rotation (degrees counter-clockwise; 255
		/// stacks the characters one under another) and aligned in it.
		/// </summary>
		internal static void DrawLabel(RenderContext context, Rectangle bounds, string text, int rotation, Font font, Color color,
			TextAlignment horizontal, TextAlignment vertical)
		{
			// Empty text or a null font draws nothing.
			if (string.IsNullOrEmpty(text) || font == null)
				return;
			StringFormat format = new StringFormat(StringFormat.GenericTypographic);
			format.Alignment = TextMeasurer.ToStringAlignment(horizontal);
			format.LineAlignment = TextMeasurer.ToStringAlignment(vertical);
			using (Brush brush = new SolidBrush(color))
			{
				if (rotation == 0)
				{
					context.DrawString(text, font, brush, bounds, format);
					return;
				}
				// Rotation 255 puts each character on its own line, centred horizontally, whatever
				// alignment was asked for.
				if (rotation == 255)
				{
					// Stacked text: one character a line.
					System.Text.StringBuilder stacked = new System.Text.StringBuilder();
					foreach (char c in text)
					{
						if (stacked.Length > 0)
							stacked.Append('\n');
						stacked.Append(c);
					}
					format.Alignment = StringAlignment.Center;
					context.DrawString(stacked.ToString(), font, brush, bounds, format);
					return;
				}
				SizeF box;
				// At ±90° the turned text runs along the rectangle's height, so the layout box is
				// bounds with width and height swapped. Other angles use the text's measured size.
				if (Math.Abs(rotation) == 90)
				{
					box = new SizeF(bounds.Height, bounds.Width);
				}
				else
				{
					box = context.MeasureString(text, font);
				}
				// The context is moved to the rectangle's centre and turned by −rotation. Positive
				// angles therefore turn the text counter-clockwise on the y-down surface. The box
				// is drawn centred on the new origin, then the saved state is restored.
				System.Drawing.Drawing2D.GraphicsState state = context.SaveState();
				context.TranslateTransform(bounds.X + bounds.Width / 2f, bounds.Y + bounds.Height / 2f);
				context.RotateTransform(-rotation);
				context.DrawString(text, font, brush, new RectangleF(-box.Width / 2f, -box.Height / 2f, box.Width, box.Height), format);
				context.RestoreState(state);
			}
		}

		internal static void DrawLabelText(RenderContext context, Rectangle bounds, string text, int rotation, Font font, Color color, TextAlignment horizontal, TextAlignment vertical) { DrawLabel(context, bounds, text, rotation, font, color, horizontal, vertical); }
		internal static void DrawText(RenderContext context, Rectangle bounds, string text, int rotation, Font font, Color color, TextAlignment horizontal, TextAlignment vertical) { DrawLabel(context, bounds, text, rotation, font, color, horizontal, vertical); }

		/// <summary>
		/// Draws a turned label hanging from the anchor point: text turned up (positive rotation)
		/// ends at the anchor, text turned down starts there; labels beside a vertical axis (left
		/// or right alignment) end, or start, at the anchor the same way.
		/// </summary>
		internal static void DrawRotatedLabel(RenderContext context, string text, PointF anchor, SizeF size, int rotation, Font font, Color color,
			ChartLabelAlignment.LabelAlignment alignment)
		{
			if (string.IsNullOrEmpty(text) || font == null)
				return;
			// The text is measured unwrapped, and the size argument is not used for layout.
			SizeF box = context.MeasureString(text, font);
			StringFormat format = new StringFormat(StringFormat.GenericTypographic);
			format.LineAlignment = StringAlignment.Center;
			// Left alignment always ends the text at the anchor and Right always starts it there.
			// Otherwise positive rotations end there and zero or negative ones start there.
			bool endsAtAnchor = alignment == ChartLabelAlignment.LabelAlignment.Left ? true
				: alignment == ChartLabelAlignment.LabelAlignment.Right ? false : rotation > 0;
			format.Alignment = endsAtAnchor ? StringAlignment.Far : StringAlignment.Near;
			using (Brush brush = new SolidBrush(color))
			{
				System.Drawing.Drawing2D.GraphicsState state = context.SaveState();
				context.TranslateTransform(anchor.X, anchor.Y);
				context.RotateTransform(-rotation);
				// Ending at the anchor puts the layout box from −width to 0 along the turned
				// baseline, with Far alignment. Starting there puts it from 0 to width, with Near
				// alignment.
				RectangleF layout = endsAtAnchor ? new RectangleF(-box.Width, -box.Height / 2f, box.Width, box.Height)
					: new RectangleF(0f, -box.Height / 2f, box.Width, box.Height);
				context.DrawString(text, font, brush, layout, format);
				context.RestoreState(state);
			}
		}


		/// <summary>
		/// The axis this axis crosses: the value axis of its group for a category (or series)
		/// axis, the category axis for a value axis.
		/// </summary>
		internal static Axis2 GetCrossAxis(Axis2 axis)
		{
			// Any axis not matched below, including secondaryValueAxis, falls through to
			// secondaryCategoryAxis.
			ChartRenderModels.ChartModel chart = axis.GetChart();
			if (axis == chart.categoryAxis || axis == chart.seriesAxis)
				return chart.valueAxis;
			if (axis == chart.valueAxis)
				return chart.categoryAxis;
			if (axis == chart.secondaryCategoryAxis)
				return chart.secondaryValueAxis;
			return chart.secondaryCategoryAxis;
		}

		internal static Axis2 GetCrossingAxis(Axis2 axis) { return GetCrossAxis(axis); }
		internal static Axis2 GetTickMarksAxis(Axis2 axis) { return GetCrossAxis(axis); }

		internal static int GetTickMarkSpacing(Axis2 axis)
		{
			// Spacing below 1 is read as 1. Example: 0 gives 1 and 3 stays 3.
			return axis.TickMarkSpacing < 1 ? 1 : axis.TickMarkSpacing;
		}

		/// <summary>
		/// The least label spacing the search starts from: the spacing set on the axis, or 1 when
		/// it is automatic.
		/// </summary>
		internal static int GetLeastLabelSpacing(Axis2 axis)
		{
			return axis.TickLabelSpacing < 1 ? 1 : axis.TickLabelSpacing;
		}

		/// <summary>
		/// The number of categories a node of the category tree spans: one for a leaf, the sum
		/// of its children's spans otherwise.
		/// </summary>
		internal static int CountCategorySpan(DataPoint node)
		{
			// Recurses through GetLabels. Example: a node with one leaf child and one child
			// holding two leaves spans 3. A null or empty child list counts as 1.
			DataPointLabelLists.DataPointList children = node.GetLabels();
			if (children == null || children.Count == 0)
				return 1;
			int span = 0;
			for (int i = 0; i < children.Count; i++)
				span += CountCategorySpan((DataPoint)children[i]);
			return span;
		}


		/// <summary>
		/// Whether the end labels overhang the plot by half the widest label: category labels
		/// on the tick marks.
		/// </summary>
		internal static bool HasCenteredOverhang(Axis2 axis, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series)
		{
			// True only for a non-value axis with labels on the ticks, when series.method_38() is
			// false. HasEdgeOverhang covers the value-axis and method_38 cases.
			return !axis.IsValueAxis() && !axis.AxisBetweenCategories && !series.method_38();
		}

		/// <summary>
		/// Whether the end labels overhang the plot by their own half sizes: labels of a value
		/// scale (value axes, and the X axis of scatter and bubble series).
		/// </summary>
		internal static bool HasEdgeOverhang(Axis2 axis, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series)
		{
			return axis.IsValueAxis() || series.method_38();
		}


		/// <summary>
		/// Gives the series axis of a 3-D chart one label per series: the series names.
		/// </summary>
		internal static void PrepareAxisLabels(ChartRenderModels.ChartModel chart)
		{
			// Charts without a series axis are left unchanged.
			Axis2 seriesAxis = chart.seriesAxis;
			if (seriesAxis == null)
				return;
			// The axis's Labels list is replaced, not appended to, with visible-series names in
			// GetVisibleSeries order.
			ArrayList names = new ArrayList();
			foreach (K4Ld4pbvwoO4Bpf2Sna.ChartSeries series in chart.GetSeries().GetVisibleSeries())
				names.Add(series.Name);
			seriesAxis.Labels = names;
		}

		/// <summary>
		/// The size of the largest label of one level of the category tree.
		/// </summary>
		internal static Size MeasureLevelLabels(RenderContext context, IList items, int rotation, LabelStyle style, SizeF cellSize)
		{
			// Width and height are maximised separately and may come from different items. An
			// empty list gives 0 × 0. Text here is formatted with null format settings, while
			// drawing uses the chart's.
			int maxWidth = 0;
			int maxHeight = 0;
			for (int index = 0; index < items.Count; index++)
			{
				DataPoint item = (DataPoint)items[index];
				string text = LabelFormatter.Format(null, item.GetValue(), item.GetName(), item.IsEnabled());
				Size size = TextMeasurer.MeasureRotatedText(context, text, rotation, style.Font, cellSize, TextAlignment.Center, TextAlignment.Center);
				if (size.Width > maxWidth)
					maxWidth = size.Width;
				if (size.Height > maxHeight)
					maxHeight = size.Height;
			}
			return new Size(maxWidth, maxHeight);
		}


		/// <summary>
		/// Draws the levels of the category tree under (or over) a horizontal axis: each node
		/// centred over the categories it spans, a line at each node's edges, and each level a
		/// step further from the axis.
		/// </summary>
		internal static void DrawMultiLevelLabels(RenderContext context, ArrayList[] levels, float start, float top, float spacing, bool downward,
			Axis2 axis, double columnWidth, LabelStyle style, TextAlignment alignment, float baseline, Rectangle bounds, bool reserved)
		{
			// Each level is measured by its largest item. Each item is centred over its category
			// span, and levelY then moves one spacing plus that height further along the stack
			// direction.
			ChartRenderModels.ChartModel chart = axis.GetChart();
			int rotation = 0;
			float levelY = top;
			// Each item is measured in a cell one column wide and half the bounds' height tall.
			SizeF cellSize = new SizeF((float)columnWidth, (float)bounds.Height / 2f);
			for (int level = 0; level < levels.Length; level++)
			{
				IList items = levels[level];
				Size itemSize = MeasureLevelLabels(context, items, rotation, style, cellSize);
				float position = start;
				for (int itemIndex = 0; itemIndex < items.Count; itemIndex++)
				{
					DataPoint item = (DataPoint)items[itemIndex];
					string text = LabelFormatter.Format(chart.GetFormatSettings(), item.GetValue(), item.GetName(), item.IsEnabled());
					// Example: start 100, columns 40 px, items spanning 2 and 3 columns. The
					// centres fall at 140 and 240, and the edges at 100, 180 and 300.
					float spanWidth = (float)(CountCategorySpan(item) * columnWidth);
					// In reversed order the position moves left, so each item centres half its
					// span before the position.
					float textLeft = axis.IsPlotOrderReversed ? position - spanWidth / 2f - itemSize.Width / 2f : position + spanWidth / 2f - itemSize.Width / 2f;
					// downward true puts the text below levelY. False puts it above, ending at
					// levelY.
					float textTop = downward ? levelY : levelY - itemSize.Height;
					Color color = LabelFormatter.GetColor(item.GetValue(), item.GetName(), style.FontColor);
					DrawLabel(context, Rectangle.Round(new RectangleF(textLeft, textTop, itemSize.Width, itemSize.Height)), text, rotation, style.Font, color, TextAlignment.Center, alignment);
					// Each item's leading edge is passed, with baseline and levelY, to the line
					// format's T9psCURnb.
					axis.GetLineFormat().T9psCURnb(position, baseline, position, levelY);
					position += axis.IsPlotOrderReversed ? -spanWidth : spanWidth;
				}
				// After the last item of a level, its trailing edge gets the same call.
				axis.GetLineFormat().T9psCURnb(position, baseline, position, levelY);
				levelY += downward ? spacing + itemSize.Height : -(spacing + itemSize.Height);
			}
		}


		/// <summary>
		/// The category axis of the 2-D layout: its labels, on the tick marks or between them.
		/// </summary>
		internal static void DrawTickLabels(RenderContext context, Axis2 axis, bool flipped, float axisY, Rectangle plotArea, int categoryCount, bool multiLevelOption)
		{
			// Forwards unchanged to DrawCategoryAxis.
			DrawCategoryAxis(context, axis, flipped, axisY, plotArea, categoryCount, multiLevelOption);
		}

		// Radar axes and value-label sizes are drawn and measured by the axis renderer.
		internal static void DrawRadarCategoryLabels(RenderContext context, ChartSeriesLists.ChartSeriesList series, Axis2 axis, Rectangle bounds) { Charting.Axes.AxisRenderer.DrawRadialLabels(context, series, axis, bounds); }
		internal static void DrawRadarValueLabels(RenderContext context, ChartSeriesLists.ChartSeriesList series, Axis2 axis, Rectangle bounds) { Charting.Axes.AxisRenderer.DrawRadialTicks(context, series, axis, bounds); }
		/// <summary>
		/// MeasureValueAxisLabels and MeasureValueLabels both return AxisRenderer.MeasureTickLabels
		/// for the same arguments.
		/// </summary>
		internal static Size MeasureValueAxisLabels(RenderContext context, Axis2 axis, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, bool vertical) { return Charting.Axes.AxisRenderer.MeasureTickLabels(context, axis, series, vertical); }
		internal static Size MeasureValueLabels(RenderContext context, Axis2 axis, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, bool vertical) { return Charting.Axes.AxisRenderer.MeasureTickLabels(context, axis, series, vertical); }
	}
}
