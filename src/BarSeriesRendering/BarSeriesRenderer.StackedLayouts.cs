using System;
using System.Collections;
using System.Drawing;
using App.ChartDataLabels;
using ChartAxisGroups;
using ChartEnums;
using ChartErrorBarDisplay;
using ChartErrorBars;
using ChartLines;
using ChartPointCollections;
using ChartPoints;
using ChartAreaLayout;
using ChartSeriesCollections;
using ChartTimeUnits;
using ChartUpDownBars;
using Charting.Axes;
using ChartAxisModel;
using Data2;
using RenderTargets;
using SeriesModel;
using ChartArea = ChartRenderModels.ChartModel;
using ChartSeriesLists;
using SeriesDataPoints;
using DateAxisUnits;
using HighLowLineSet = ChartLineFormats.ChartLineFormat;
using Series2 = K4Ld4pbvwoO4Bpf2Sna.ChartSeries;
using UpDownBarFormat = ChartFrameFormatting.BarFill;
using SeriesErrorBars;
using SeriesAxisGroups;
using ChartDataPoints;
using ErrorBarEnds;

namespace BarSeriesRendering
{
	internal partial struct BarSeriesRenderer
	{
		/// <summary>
		/// Inserts a point into a list that may hold null gaps. Ascending: the point goes before
		/// the first non-null entry whose X is not smaller, so equal X values land ahead of
		/// existing ones; if none qualifies it is appended. Otherwise the point goes right after
		/// the last non-null entry, or at index 0 when every entry is null or the list is empty.
		/// </summary>
		private static void InsertPointByX(PointF point, ArrayList points, bool ascending)
		{
			bool inserted = false;
			if (ascending)
			{
				for (int index = 0; index <= points.Count - 1; index++)
				{
					if (points[index] == null)
					{
						continue;
					}
					PointF existing = (PointF)points[index];
					if (!(point.X > existing.X))
					{
						points.Insert(index, point);
						inserted = true;
						break;
					}
				}
				if (inserted)
				{
					return;
				}
				points.Add(point);
				return;
			}

			int last = points.Count - 1;
			while (last >= 0 && points[last] == null)
			{
				last--;
			}
			if (last >= 0)
			{
				// When the last non-null entry is also the last element, Insert(Count) and Add do
				// the same thing; trailing nulls are kept after the new point in the other branch.
				if (last == points.Count - 1)
				{
					points.Add(point);
				}
				else
				{
					points.Insert(last + 1, point);
				}
				inserted = true;
			}
			if (!inserted)
			{
				points.Insert(0, point);
			}
		}

		/// <summary>
		/// Lays out and draws one 100% stacked column series: in each category the series' values
		/// are stacked by sign and scaled to percent of the sum of their sizes, on a value axis in
		/// percent. Returns one object[5] per drawn bar, as BuildBarLayout does.
		/// </summary>
		internal static ArrayList LayoutStackedColumns(RenderContext context, Series2 series, Rectangle bounds, int categoryCount)
		{
			ChartArea area = series.GetChartArea();
			ChartType2[] types = new ChartType2[] { ChartType2.Column100PercentStacked, ChartType2.StackedColumn100, ChartType2.ColumnStacked100, ChartType2.PercentColumn };
			ChartSeriesList seriesCollection = area.GetSeriesCollection();
			AxisGroup group = series.GetAxisGroup();
			Axis2 categoryAxis = group == AxisGroup.Primary ? area.GetPrimaryCategoryAxis() : area.GetSecondaryCategoryAxis();
			Axis2 valueAxis = group == AxisGroup.Primary ? area.GetPrimaryValueAxis() : area.GetSecondaryValueAxis();
			ArrayList result = new ArrayList();
			IList stackedSeries = seriesCollection.GetSeriesOfType(group, types);
			int stackIndex = seriesCollection.IndexOfSeries(series, group, types);
			double span = valueAxis.MaxValue - valueAxis.MinValue;
			if (stackIndex == -1 || categoryCount <= 0 || span == 0)
			{
				return result;
			}
			int divisions = categoryCount;
			if (!categoryAxis.AxisBetweenCategories && !area.IsDataTableShown && divisions > 1)
			{
				divisions--;
			}
			double slotWidth = (double)bounds.Width / divisions;
			float gapWidth = series.GapWidth / 100f;
			// The stack shares one bar per category: the bar takes the slot less the gap.
			float barWidth = (float)slotWidth / (1f + gapWidth);
			float pixelsPerUnit = (float)(bounds.Height / span);
			float baseline = valueAxis.IsPlotOrderReversed
				? bounds.Y + (float)(0.0 - valueAxis.MinValue) * pixelsPerUnit
				: bounds.Bottom - (float)(0.0 - valueAxis.MinValue) * pixelsPerUnit;
			DataPointCollection points = series.GetPoints();
			for (int pointIndex = 0; pointIndex < points.Count; pointIndex++)
			{
				DataPoint point = points.GetPoint(pointIndex);
				if (point == null || point.IsEmpty() || point.IsHidden())
				{
					continue;
				}
				double value = point.YValue;
				double stackEnd;
				double sum = AxisLayoutMath.AxisMath.SumAt(stackedSeries, pointIndex);
				if (sum == 0 || !AxisLayoutMath.AxisMath.GetStackRange(ref value, out stackEnd, stackedSeries, stackIndex, pointIndex, valueAxis, sum))
				{
					continue;
				}
				double start = Math.Max(valueAxis.MinValue, Math.Min(valueAxis.MaxValue, (stackEnd - value) / sum * 100.0));
				double end = Math.Max(valueAxis.MinValue, Math.Min(valueAxis.MaxValue, stackEnd / sum * 100.0));
				float y1 = valueAxis.IsPlotOrderReversed ? baseline + (float)start * pixelsPerUnit : baseline - (float)start * pixelsPerUnit;
				float y2 = valueAxis.IsPlotOrderReversed ? baseline + (float)end * pixelsPerUnit : baseline - (float)end * pixelsPerUnit;
				float left = (float)slotWidth * pointIndex + barWidth * gapWidth / 2f;
				if (!categoryAxis.AxisBetweenCategories && !area.IsDataTableShown)
				{
					left -= (float)(slotWidth / 2d);
				}
				left = categoryAxis.IsPlotOrderReversed ? bounds.Right - left - barWidth : bounds.X + left;
				RectangleF bar = RectangleF.FromLTRB(left, Math.Min(y1, y2), left + barWidth, Math.Max(y1, y2));
				RectangleF shown = RectangleF.Intersect(bar, bounds);
				if (shown.Width <= 0f)
				{
					continue;
				}
				LayoutDataLabel(context, point, shown, baseline, valueAxis, bounds);
				result.Add(new object[] { series.GetIndex(), pointIndex, bar, categoryAxis, y2 <= y1 });
			}
			return result;
		}

		/// <summary>
		/// Lays out one stacked column series on a category axis. Returns one object[5] per
		/// visible, non-blank bar: series index, point index, unclipped rectangle, category axis
		/// and whether the bar sits above the baseline. A time category axis is handed to
		/// BuildScatterBarLayout. Returns an empty list when the series is not among the stacked
		/// columns of its axis group.
		/// </summary>
		internal static ArrayList BuildBarLayout(RenderContext context, Series2 series, Rectangle bounds, int categoryCount)
		{
			ChartArea area = series.GetChartArea();
			ChartType2 chartType = ChartType2.ColumnStacked;
			ChartSeriesList seriesCollection = area.GetSeriesCollection();
			AxisGroup group = series.GetAxisGroup();
			Axis2 categoryAxis;
			Axis2 valueAxis;
			int stackedCount;
			if (group == AxisGroup.Primary)
			{
				categoryAxis = area.GetPrimaryCategoryAxis();
				valueAxis = area.GetPrimaryValueAxis();
				stackedCount = seriesCollection.CountSeries(AxisGroup.Primary, chartType);
			}
			else
			{
				categoryAxis = area.GetSecondaryCategoryAxis();
				valueAxis = area.GetSecondaryValueAxis();
				stackedCount = seriesCollection.CountSeries(AxisGroup.Secondary, chartType);
			}
			if (categoryAxis.CategoryType == AxisKind.AxisCategoryType.Time)
			{
				return BuildScatterBarLayout(context, series, bounds);
			}

			// A zero span (MaxValue equal to MinValue) makes every pixel height below infinite or
			// NaN, so the axis must have a non-empty range.
			float valueSpan = (float)(valueAxis.MaxValue - valueAxis.MinValue);
			float baseline;
			if (!valueAxis.IsPlotOrderReversed)
			{
				// Baseline is where value zero falls. Example: Max 100, Min -50, bounds.Y 0,
				// Height 300 gives span 150 and baseline 0 + 100/150*300 = 200.
				baseline = bounds.Y + (float)valueAxis.MaxValue / valueSpan * bounds.Height;
			}
			else
			{
				baseline = bounds.Bottom - (float)valueAxis.MaxValue / valueSpan * bounds.Height;
			}
			float overlap = series.Overlap / 100f;
			float gapWidth = series.GapWidth / 100f;
			ArrayList result = new ArrayList();

			// A fixed axis maximum replaces the point count as the number of slots, so bars stay
			// aligned with the axis ticks rather than the data.
			int slotCount = categoryCount;
			if (categoryAxis.HasFixedMaximum)
			{
				slotCount = (int)categoryAxis.MaxValue;
			}
			int divisions;
			// When points sit on the tick marks instead of between them, N slots need only N-1
			// intervals; one slot would give zero intervals, so it is forced to 1 to avoid
			// dividing by zero.
			if (!categoryAxis.AxisBetweenCategories && !area.IsDataTableShown)
			{
				divisions = slotCount - 1;
				if (divisions == 0)
				{
					divisions = 1;
				}
			}
			else
			{
				divisions = slotCount;
			}
			double slotWidth = (double)bounds.Width / (double)divisions;
			float stackOffset = 0f;

			IList stackedSeries = seriesCollection.GetSeriesOfType(group, new ChartType2[] { chartType });
			int stackIndex = seriesCollection.IndexOfSeries(series, group, new ChartType2[] { chartType });
			if (stackIndex == -1)
			{
				return result;
			}
			int seriesIndex = series.GetSeriesIndex();
			DataPointCollection points = series.GetPoints();
			ArrayList connectorLines = new ArrayList();

			for (int pointIndex = 0; pointIndex < points.Count; pointIndex++)
			{
				DataPoint point = points.GetPoint(pointIndex);
				// Width of one bar so that stackedCount bars, overlapped by the overlap fraction,
				// plus one gap fill a slot. Example: slot 100, 3 series, overlap 0.5, gap 1.5
				// gives 100/(3 - 0.5*2 + 1.5) = 100/3.5 ≈ 28.6. stackedCount must be non-zero and
				// the denominator positive.
				float barWidth = (float)slotWidth / (stackedCount - overlap * (stackedCount - 1) + gapWidth);
				float overlapWidth = barWidth * overlap;
				float gap = barWidth * gapWidth;
				// Shifts each series along by its position in the stack, less the overlapped part.
				stackOffset = stackIndex * (barWidth - overlapWidth);
				float left = (float)slotWidth * pointIndex + gap / 2f + stackOffset;
				if (!categoryAxis.AxisBetweenCategories && !area.IsDataTableShown)
				{
					// In on-tick mode the category sits at the slot edge, so the bar moves back
					// half a slot to centre it on the tick.
					left -= (float)(slotWidth / 2d);
				}
				if (categoryAxis.IsPlotOrderReversed)
				{
					// A reversed category axis mirrors the bar within the bounds; barWidth is
					// subtracted so the right edge of the bar becomes its left.
					left = bounds.X + bounds.Width - left - barWidth;
				}
				else
				{
					left = bounds.X + left;
				}
				ArrayList lineSegments = new ArrayList();

				if (point != null)
				{
					double value = point.YValue;
					double stackedValue = value;
					// Positive values stack only on earlier positive values and negative ones only
					// on earlier non-positive values, so the two signs build separate stacks away
					// from the baseline. A missing point in an earlier series adds nothing.
					if (value >= 0d)
					{
						for (int below = 0; below < stackIndex; below++)
						{
							DataPoint other = ((Series2)stackedSeries[below]).GetPoints().GetPoint(pointIndex);
							if (other != null && other.YValue > 0d)
							{
								stackedValue += other.YValue;
							}
						}
					}
					else
					{
						for (int below = 0; below < stackIndex; below++)
						{
							DataPoint other = ((Series2)stackedSeries[below]).GetPoints().GetPoint(pointIndex);
							if (other != null && other.YValue <= 0d)
							{
								stackedValue += other.YValue;
							}
						}
					}
					float barHeight = (float)Math.Abs(value) / valueSpan * bounds.Height;
					float stackHeight = (float)Math.Abs(stackedValue) / valueSpan * bounds.Height;
					// Taken before the border adjustment below, so it reflects the data value and
					// not the drawn height.
					bool isZero = barHeight == 0f;

					SeriesErrorBar errorBar = series.GetErrorBar();
					if (errorBar != null && errorBar.DisplayType != ErrorBarEndKind.None)
					{
						// The error bar hangs from the outer end of the stacked bar, not from the
						// top of this series alone.
						PointF anchor = new PointF(left + barWidth / 2f, baseline);
						double minus = 0d;
						double plus = 0d;
						switch (errorBar.Type)
						{
							case ErrorBarKinds.ErrorBarKind.Custom:
								// Custom lists shorter than the point count give zero for the
								// missing points, not an exception.
								minus = errorBar.MinusValue.Count > pointIndex ? errorBar.ResolveValue(errorBar.MinusValue[pointIndex]) : 0d;
								plus = errorBar.PlusValue.Count > pointIndex ? errorBar.ResolveValue(errorBar.PlusValue[pointIndex]) : 0d;
								break;
							case ErrorBarKinds.ErrorBarKind.FixedValue:
								minus = errorBar.Amount;
								plus = minus;
								break;
							case ErrorBarKinds.ErrorBarKind.Percentage:
								minus = errorBar.Amount * Math.Abs(value) / 100d;
								plus = minus;
								break;
						}
						float minusLength = (float)minus / valueSpan * bounds.Height;
						float plusLength = (float)plus / valueSpan * bounds.Height;
						if (!valueAxis.IsPlotOrderReversed)
						{
							// Zero values take the negative branch here, while the bar top below
							// treats zero as positive; for a zero value stackHeight is the sum of
							// earlier non-negative values only.
							if (value <= 0d) anchor.Y += stackHeight; else anchor.Y -= stackHeight;
						}
						else
						{
							if (value <= 0d) anchor.Y -= stackHeight; else anchor.Y += stackHeight;
						}
						errorBar.AddBar(anchor, minusLength, plusLength);
					}

					float top;
					if (!valueAxis.IsPlotOrderReversed)
					{
						// On a normal axis a positive bar grows up from baseline - stackHeight; a
						// negative bar ends at baseline + stackHeight and starts barHeight above
						// that.
						top = value < 0d ? baseline + stackHeight - barHeight : baseline - stackHeight;
					}
					else
					{
						top = value < 0d ? baseline - stackHeight : baseline + stackHeight - barHeight;
					}
					if (point.GetFormat().HasBorder())
					{
						// A bordered bar is one pixel shorter; the extra pixel added to the height
						// below then cancels it.
						barHeight--;
					}
					RectangleF barRect = new RectangleF(left, top, barWidth, barHeight + 1f);
					// The unclipped rectangle is kept for the output entry; only the clipped one
					// is used for labels and series lines.
					RectangleF fullRect = new RectangleF(barRect.X, barRect.Y, barRect.Width, barRect.Height);
					if (barRect.Y < bounds.Y)
					{
						barRect.Height -= bounds.Y - barRect.Y;
						barRect.Y = bounds.Y;
					}
					// One pixel of overflow past the bottom is allowed before clipping.
					if (barRect.Bottom > bounds.Bottom + 1)
					{
						barRect.Height -= barRect.Bottom - bounds.Bottom;
					}
					// Bars wholly left or right of the plot area are skipped; bars only partly
					// outside are trimmed horizontally.
					if (barRect.Right >= bounds.X && barRect.Left <= bounds.Right)
					{
						if (barRect.X < bounds.X)
						{
							barRect.Width -= bounds.X - barRect.X;
							barRect.X = bounds.X;
						}
						else if (barRect.Right > bounds.Right)
						{
							barRect.Width -= barRect.Right - bounds.Right;
						}
						// After clipping, a bar narrower than about a third of its full width gets
						// no label, entry or series line.
						if (barRect.Width + 1f >= (barWidth - 1f) / 3f)
						{
							if (!isZero)
							{
								LayoutDataLabel(context, point, barRect, baseline, valueAxis, bounds);
							}
							bool above;
							// A zero-height bar counts as above the baseline on a normal axis and
							// below it on a reversed one.
							if (barRect.Y + barRect.Height / 2f < baseline) above = true;
							else if (value != 0d) above = false;
							else above = !valueAxis.IsPlotOrderReversed;
							object[] entry = new object[5];
							entry[0] = seriesIndex;
							entry[1] = pointIndex;
							entry[2] = fullRect;
							entry[3] = categoryAxis;
							entry[4] = above;
							// Blank points still take part in layout and series lines but produce
							// no output entry.
							if (!point.IsBlank())
							{
								result.Add(entry);
							}
							if (series.HasSeriesLines)
							{
								lineSegments.Add(barRect);
								lineSegments.Add(above);
							}
						}
					}
				}
				// Called for every point, even null or clipped ones, with an empty segment list
				// that the line builder can use to break the connector.
				SeriesRendering.ChartGroupRenderer.DrawSeriesLine(context, series, ref connectorLines, lineSegments);
			}
			return result;
		}

		/// <summary>
		/// Same layout as BuildBarLayout for a time category axis: each point is placed by its
		/// category value counted in base units from the axis minimum, not by its index. The loop
		/// runs over the category list, so the series may have fewer points than categories.
		/// </summary>
		private static ArrayList BuildScatterBarLayout(RenderContext context, Series2 series, Rectangle bounds)
		{
			ChartArea area = series.GetChartArea();
			AxisGroup group = series.GetAxisGroup();
			ChartType2 chartType = ChartType2.ColumnStacked;
			ChartSeriesList seriesCollection = area.GetSeriesCollection();
			float overlap = series.Overlap / 100f;
			float gapWidth = series.GapWidth / 100f;
			Axis2 categoryAxis;
			Axis2 valueAxis;
			int stackedCount;
			ArrayList categories;
			if (group == AxisGroup.Primary)
			{
				categoryAxis = area.GetPrimaryCategoryAxis();
				valueAxis = area.GetPrimaryValueAxis();
				stackedCount = seriesCollection.CountSeries(AxisGroup.Primary, chartType);
				categories = AxisLayoutHelper.ConvertToIntList(area.GetSeriesCollection().GetPrimaryCategories(), area.UsesDateCategories());
			}
			else
			{
				categoryAxis = area.GetSecondaryCategoryAxis();
				valueAxis = area.GetSecondaryValueAxis();
				stackedCount = seriesCollection.CountSeries(AxisGroup.Secondary, chartType);
				categories = AxisLayoutHelper.ConvertToIntList(area.GetSeriesCollection().GetSecondaryCategories(), area.UsesDateCategories());
			}

			float valueSpan = (float)(valueAxis.MaxValue - valueAxis.MinValue);
			float baseline;
			if (!valueAxis.IsPlotOrderReversed)
			{
				baseline = bounds.Y + (float)valueAxis.MaxValue / valueSpan * bounds.Height;
			}
			else
			{
				baseline = bounds.Bottom - (float)valueAxis.MaxValue / valueSpan * bounds.Height;
			}
			ArrayList result = new ArrayList();
			int categoryTotal = categories.Count;
			DateAxisUnit baseUnit = categoryAxis.BaseUnitScale;
			int minCategory = (int)categoryAxis.MinValue;
			int maxCategory = (int)categoryAxis.MaxValue;
			int divisions;
			if (!categoryAxis.AxisBetweenCategories && !area.IsDataTableShown)
			{
				divisions = AxisRenderer.CountUnits(baseUnit, maxCategory, minCategory, area.UsesDateCategories());
				if (divisions == 0)
				{
					divisions = 1;
				}
			}
			else
			{
				// Between-category mode needs one more slot than the unit span so the last
				// category has room for its bar.
				divisions = AxisRenderer.CountUnits(baseUnit, maxCategory, minCategory, area.UsesDateCategories()) + 1;
			}
			double slotWidth = (double)bounds.Width / (double)divisions;
			ArrayList connectorLines = new ArrayList();

			for (int pointIndex = 0; pointIndex < categoryTotal; pointIndex++)
			{
				DataPoint point = series.GetPoints().GetPoint(pointIndex);
				float barWidth = (float)(slotWidth / (stackedCount - overlap * (stackedCount - 1) + gapWidth));
				float overlapWidth = barWidth * overlap;
				float gap = barWidth * gapWidth;
				// Each category must format as an integer; int.Parse throws otherwise.
				int categoryValue = int.Parse(categories[pointIndex].ToString());
				// Category values are snapped to the base unit first so that several values in one
				// unit share a slot.
				categoryValue = AxisRenderer.AlignToUnit(baseUnit, categoryValue, area.UsesDateCategories());
				int unitOffset = AxisRenderer.CountUnits(baseUnit, categoryValue, minCategory, area.UsesDateCategories());
				float offset = (float)(slotWidth * unitOffset);
				if (!categoryAxis.AxisBetweenCategories && !area.IsDataTableShown)
				{
					offset -= (float)(slotWidth / 2d);
				}
				float left;
				if (categoryAxis.IsPlotOrderReversed)
				{
					// The one-pixel offsets move bars one pixel right on a normal axis and one
					// pixel left on a reversed one.
					left = bounds.X + bounds.Width - offset - gap / 2f - barWidth - 1f;
				}
				else
				{
					left = bounds.X + offset + gap / 2f + 1f;
				}
				IList stackedSeries = seriesCollection.GetSeriesOfType(group, new ChartType2[] { chartType });
				int stackIndex = seriesCollection.IndexOfSeries(series, group, new ChartType2[] { chartType });
				if (stackIndex == -1)
				{
					return result;
				}
				int seriesIndex = series.GetSeriesIndex();
				// On a reversed axis the stack offset is subtracted so later series still move
				// away from the slot start.
				if (categoryAxis.IsPlotOrderReversed)
				{
					left -= stackIndex * (barWidth - overlapWidth);
				}
				else
				{
					left += stackIndex * (barWidth - overlapWidth);
				}
				ArrayList lineSegments = new ArrayList();

				if (point != null)
				{
					double value = point.YValue;
					double stackedValue = value;
					if (value >= 0d)
					{
						for (int below = 0; below < stackIndex; below++)
						{
							DataPoint other = ((Series2)stackedSeries[below]).GetPoints().GetPoint(pointIndex);
							if (other != null && other.YValue > 0d)
							{
								stackedValue += other.YValue;
							}
						}
					}
					else
					{
						for (int below = 0; below < stackIndex; below++)
						{
							DataPoint other = ((Series2)stackedSeries[below]).GetPoints().GetPoint(pointIndex);
							if (other != null && other.YValue <= 0d)
							{
								stackedValue += other.YValue;
							}
						}
					}
					float barHeight = (float)Math.Abs(value) / valueSpan * bounds.Height;
					float stackHeight = (float)Math.Abs(stackedValue) / valueSpan * bounds.Height;
					bool isZero = barHeight == 0f;

					SeriesErrorBar errorBar = series.GetErrorBar();
					if (errorBar != null && errorBar.DisplayType != ErrorBarEndKind.None)
					{
						PointF anchor = new PointF(left + barWidth / 2f, baseline);
						double minus = 0d;
						double plus = 0d;
						switch (errorBar.Type)
						{
							case ErrorBarKinds.ErrorBarKind.Custom:
								minus = errorBar.MinusValue.Count > pointIndex ? errorBar.ResolveValue(errorBar.MinusValue[pointIndex]) : 0d;
								plus = errorBar.PlusValue.Count > pointIndex ? errorBar.ResolveValue(errorBar.PlusValue[pointIndex]) : 0d;
								break;
							case ErrorBarKinds.ErrorBarKind.FixedValue:
								minus = errorBar.Amount;
								plus = minus;
								break;
							case ErrorBarKinds.ErrorBarKind.Percentage:
								minus = errorBar.Amount * Math.Abs(value) / 100d;
								plus = minus;
								break;
						}
						float minusLength = (float)minus / valueSpan * bounds.Height;
						float plusLength = (float)plus / valueSpan * bounds.Height;
						if (!valueAxis.IsPlotOrderReversed)
						{
							if (value <= 0d) anchor.Y += stackHeight; else anchor.Y -= stackHeight;
						}
						else
						{
							if (value <= 0d) anchor.Y -= stackHeight; else anchor.Y += stackHeight;
						}
						errorBar.AddBar(anchor, minusLength, plusLength);
					}

					float top;
					if (!valueAxis.IsPlotOrderReversed)
					{
						top = value < 0d ? baseline + stackHeight - barHeight : baseline - stackHeight;
					}
					else
					{
						top = value < 0d ? baseline - stackHeight : baseline + stackHeight - barHeight;
					}
					if (point.GetFormat().HasBorder())
					{
						barHeight--;
					}
					RectangleF barRect = new RectangleF(left, top, barWidth, barHeight + 1f);
					RectangleF fullRect = new RectangleF(barRect.X, barRect.Y, barRect.Width, barRect.Height);
					if (barRect.Y < bounds.Y)
					{
						barRect.Height -= bounds.Y - barRect.Y;
						barRect.Y = bounds.Y;
					}
					if (barRect.Bottom > bounds.Bottom + 1)
					{
						barRect.Height -= barRect.Bottom - bounds.Bottom;
					}
					if (barRect.Right >= bounds.X && barRect.Left <= bounds.Right)
					{
						if (barRect.X < bounds.X)
						{
							barRect.Width -= bounds.X - barRect.X;
							barRect.X = bounds.X;
						}
						else if (barRect.Right > bounds.Right)
						{
							barRect.Width -= barRect.Right - bounds.Right;
						}
						if (barRect.Width + 1f >= (barWidth - 1f) / 3f)
						{
							if (!isZero)
							{
								LayoutDataLabel(context, point, barRect, baseline, valueAxis, bounds);
							}
							bool above;
							if (barRect.Y + barRect.Height / 2f < baseline) above = true;
							else if (value != 0d) above = false;
							else above = !valueAxis.IsPlotOrderReversed;
							object[] entry = new object[5];
							entry[0] = seriesIndex;
							entry[1] = pointIndex;
							entry[2] = fullRect;
							entry[3] = categoryAxis;
							entry[4] = above;
							if (!point.IsBlank())
							{
								result.Add(entry);
							}
							if (series.HasSeriesLines)
							{
								lineSegments.Add(barRect);
								lineSegments.Add(above);
							}
						}
					}
				}
				SeriesRendering.ChartGroupRenderer.DrawSeriesLine(context, series, ref connectorLines, lineSegments);
			}
			return result;
		}

		/// <summary>
		/// Lays out one stacked line series and returns one object[4] per non-blank point: series
		/// index, point index, location and category axis. Also draws the series line, adds drop
		/// lines and error bars, and across all stacked line series builds high-low lines and
		/// up/down bars. A time category axis is handed to SeriesRenderer.RenderLineSeries.
		/// </summary>
		internal static ArrayList BuildLineLayout(RenderContext context, Series2 series, Rectangle bounds, float dropLineBottom, int pointCount)
		{
			ChartArea area = series.GetChartArea();
			ChartType2[] stackedTypes = new ChartType2[3];
			stackedTypes[0] = ChartType2.LineStacked;
			stackedTypes[1] = ChartType2.LineMarkersStacked;
			stackedTypes[2] = ChartType2.LineStackedWithDataMarkers;
			AxisGroup group = series.GetAxisGroup();
			Axis2 categoryAxis;
			Axis2 valueAxis;
			if (group == AxisGroup.Primary)
			{
				categoryAxis = area.GetPrimaryCategoryAxis();
				valueAxis = area.GetPrimaryValueAxis();
			}
			else
			{
				categoryAxis = area.GetSecondaryCategoryAxis();
				valueAxis = area.GetSecondaryValueAxis();
			}
			if (categoryAxis.CategoryType == AxisKind.AxisCategoryType.Time)
			{
				return SeriesRendering.SeriesRenderer.RenderLineSeries(context, series, bounds, dropLineBottom);
			}

			float valueSpan = (float)(valueAxis.MaxValue - valueAxis.MinValue);
			float baseline;
			if (!valueAxis.IsPlotOrderReversed)
			{
				baseline = bounds.Y + (float)valueAxis.MaxValue / valueSpan * bounds.Height;
			}
			else
			{
				baseline = bounds.Bottom - (float)valueAxis.MaxValue / valueSpan * bounds.Height;
			}
			ChartSeriesList seriesCollection = area.GetSeriesCollection();
			float gapWidth = series.GapWidth / 100f;
			bool hasDropLines = series.HasDropLines;
			HighLowLineSet dropLines = series.GetDropLines();
			HighLowLineSet highLowLines = series.GetHighLowLines();
			UpDownBarFormat upBars = series.GetUpBarFormat();
			UpDownBarFormat downBars = series.GetDownBarFormat();
			ArrayList result = new ArrayList();

			int slotCount = pointCount;
			if (categoryAxis.HasFixedMaximum)
			{
				slotCount = (int)categoryAxis.MaxValue;
			}
			int divisions;
			if (!categoryAxis.AxisBetweenCategories && !area.IsDataTableShown)
			{
				divisions = slotCount - 1;
				if (divisions == 0)
				{
					divisions = 1;
				}
			}
			else
			{
				divisions = slotCount;
			}
			double slotWidth = (double)bounds.Width / (double)divisions;
			ArrayList seriesPoints = new ArrayList();
			ArrayList ownPoints = new ArrayList();
			IList stackedSeries = seriesCollection.GetSeriesOfType(group, stackedTypes);

			for (int seriesPosition = 0; seriesPosition < stackedSeries.Count; seriesPosition++)
			{
				Series2 current = (Series2)stackedSeries[seriesPosition];
				int stackIndex = seriesCollection.IndexOfSeries(current, group, stackedTypes);
				int seriesIndex = current.GetSeriesIndex();
				// Other stacked line series are walked only when this series draws up/down bars or
				// high-low lines, which need every series's positions; in single-series mode only
				// this series is used.
				if (area.IsSingleSeriesMode() && !current.Equals(series) || !series.HasUpDownBars && !series.ShowsHighLowLines() && !current.Equals(series))
				{
					continue;
				}
				bool isOwnSeries = current.Equals(series);
				ArrayList linePoints = new ArrayList();
				DataPointCollection points = current.GetPoints();

				for (int pointIndex = 0; pointIndex < pointCount; pointIndex++)
				{
					DataPoint point = points.GetPoint(pointIndex);
					if (point == null || point.IsBlank())
					{
						// A null is stored for missing or blank points so each list stays indexed
						// by point, which the high-low pass relies on.
						linePoints.Add(null);
						if (isOwnSeries)
						{
							ownPoints.Add(null);
						}
						continue;
					}
					// The one-pixel shift is applied before reversal, so on a reversed axis it
					// moves the point one pixel left.
					double xPosition = (float)slotWidth * pointIndex + 1f;
					if (categoryAxis.AxisBetweenCategories || area.IsDataTableShown)
					{
						xPosition += (float)(slotWidth / 2d);
					}
					if (categoryAxis.IsPlotOrderReversed)
					{
						xPosition = bounds.X + bounds.Width - xPosition;
					}
					else
					{
						xPosition = bounds.X + xPosition;
					}
					double value = point.YValue;
					double stackedValue = value;
					if (value >= 0d)
					{
						for (int below = 0; below < stackIndex; below++)
						{
							DataPoint other = ((Series2)stackedSeries[below]).GetPoints().GetPoint(pointIndex);
							if (other != null && other.YValue > 0d)
							{
								stackedValue += other.YValue;
							}
						}
					}
					else
					{
						for (int below = 0; below < stackIndex; below++)
						{
							DataPoint other = ((Series2)stackedSeries[below]).GetPoints().GetPoint(pointIndex);
							if (other != null && other.YValue <= 0d)
							{
								stackedValue += other.YValue;
							}
						}
					}
					float stackHeight = (float)Math.Abs(stackedValue) / valueSpan * bounds.Height;

					SeriesErrorBar errorBar = series.GetErrorBar();
					// Error bars are added only for this series, even though other series are
					// walked for positions.
					if (errorBar != null && errorBar.DisplayType != ErrorBarEndKind.None && isOwnSeries)
					{
						PointF anchor = new PointF((float)xPosition, baseline);
						double minus = 0d;
						double plus = 0d;
						switch (errorBar.Type)
						{
							case ErrorBarKinds.ErrorBarKind.Custom:
								minus = errorBar.MinusValue.Count > pointIndex ? errorBar.ResolveValue(errorBar.MinusValue[pointIndex]) : 0d;
								plus = errorBar.PlusValue.Count > pointIndex ? errorBar.ResolveValue(errorBar.PlusValue[pointIndex]) : 0d;
								break;
							case ErrorBarKinds.ErrorBarKind.FixedValue:
								minus = errorBar.Amount;
								plus = minus;
								break;
							case ErrorBarKinds.ErrorBarKind.Percentage:
								minus = errorBar.Amount * Math.Abs(value) / 100d;
								plus = minus;
								break;
						}
						float minusLength = (float)minus / valueSpan * bounds.Height;
						float plusLength = (float)plus / valueSpan * bounds.Height;
						if (!valueAxis.IsPlotOrderReversed)
						{
							// Unlike the bar layouts, a zero value is treated as positive here.
							if (value < 0d) anchor.Y += stackHeight; else anchor.Y -= stackHeight;
						}
						else
						{
							if (value < 0d) anchor.Y -= stackHeight; else anchor.Y += stackHeight;
						}
						errorBar.AddBar(anchor, minusLength, plusLength);
					}

					float yPosition;
					if (!valueAxis.IsPlotOrderReversed)
					{
						yPosition = value < 0d ? baseline + stackHeight : baseline - stackHeight;
					}
					else
					{
						yPosition = value < 0d ? baseline - stackHeight : baseline + stackHeight;
					}
					PointF location = new PointF((float)xPosition, yPosition);
					linePoints.Add(location);
					if (!isOwnSeries)
					{
						continue;
					}
					if (hasDropLines)
					{
						dropLines.AddLine((float)xPosition, yPosition, (float)xPosition, dropLineBottom);
					}
					ownPoints.Add(location);
					object[] entry = new object[4];
					entry[0] = seriesIndex;
					entry[1] = pointIndex;
					entry[2] = location;
					entry[3] = categoryAxis;
					result.Add(entry);
				}
				// A line needs at least two entries; they may still include nulls for gaps.
				if (isOwnSeries && linePoints.Count > 1)
				{
					DrawSeriesLine(context, series, linePoints, bounds);
				}
				seriesPoints.Add(linePoints);
			}

			if (!area.IsSingleSeriesMode())
			{
				for (int pointIndex = 0; pointIndex < pointCount; pointIndex++)
				{
					bool hasFirstValue = false;
					bool hasSecondValue = false;
					float lowestY = 0f;
					float highestY = 0f;
					float xPosition = 0f;
					bool hasOpen = false;
					bool hasClose = false;
					float openY = 0f;
					float closeY = 0f;
					// Screen Y grows downwards, so lowestY keeps the largest Y (lowest on screen)
					// and highestY the smallest.
					for (int seriesPosition = 0; seriesPosition < seriesPoints.Count; seriesPosition++)
					{
						ArrayList linePoints = (ArrayList)seriesPoints[seriesPosition];
						if (linePoints.Count <= pointIndex || linePoints[pointIndex] == null)
						{
							continue;
						}
						PointF location = (PointF)linePoints[pointIndex];
						xPosition = location.X;
						if (!hasFirstValue)
						{
							lowestY = location.Y;
							hasFirstValue = true;
						}
						else if (!hasSecondValue)
						{
							if (lowestY < location.Y)
							{
								highestY = lowestY;
								lowestY = location.Y;
							}
							else
							{
								highestY = location.Y;
							}
							hasSecondValue = true;
						}
						else
						{
							if (lowestY < location.Y) lowestY = location.Y;
							if (highestY > location.Y) highestY = location.Y;
						}
						// Open is the first stacked series and close the last; with a single
						// series there is no close, so no up/down bar is drawn. Both are read only
						// when that series has a point at this index.
						if (seriesPosition == 0)
						{
							openY = location.Y;
							hasOpen = true;
						}
						else if (seriesPosition == seriesPoints.Count - 1)
						{
							closeY = location.Y;
							hasClose = true;
						}
					}
					if (series.ShowsHighLowLines() && hasFirstValue && hasSecondValue)
					{
						highLowLines.AddLine(xPosition, lowestY, xPosition, highestY);
					}
					if (series.HasUpDownBars && hasOpen && hasClose)
					{
						// Up/down bar width is the slot divided by 1 + gap. Example: slot 80, gap
						// 1.5 gives 80/2.5 = 32 pixels.
						int barWidth = (int)(slotWidth / (1f + gapWidth));
						RectangleF bar = default(RectangleF);
						bar.Width = barWidth;
						bar.X = xPosition - bar.Width / 2f;
						// Close lower on screen than open means the value fell, so the down-bar
						// format is used; equal positions count as down with zero height.
						if (openY <= closeY)
						{
							bar.Height = closeY - openY;
							bar.Y = openY;
							FitLabelArea(context, downBars, bar);
						}
						else
						{
							bar.Height = openY - closeY;
							bar.Y = closeY;
							FitLabelArea(context, upBars, bar);
						}
					}
				}
			}
			if (!area.IsSingleSeriesMode())
			{
				DataLabelBuilder.MarkVisiblePoints(context, series, ownPoints, bounds);
			}
			return result;
		}
	}
}
