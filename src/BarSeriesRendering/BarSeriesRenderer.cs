using AxisKind;
using bw;
using Charting.Axes;
using ChartAxisModel;
using ChartEnums;
using ChartAreaLayout;
using Data2;
using DataPointFormatting;
using DateAxisUnits;
using RenderTargets;
using ChartLabelFormatting;
using ErrorBarEnds;
using kf;
using ll;
using DataLabelPositions;
using Nx71aGSltEd1B4rlT69;
using QPnO57SgJ41YUuLso4j;
using ruhKUAvXuIhl8SdWKAH;
using SeriesModel;
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using ChartFormattingModes;
using Utilities;
using x4PtKOS7ijc4hMnWGo7;
using SeriesAxisGroups;
using ChartArea = ChartRenderModels.ChartModel;
using ChartSeriesLists;
using SeriesDataPoints;
using HighLowLineSet = ChartLineFormats.ChartLineFormat;
using LabelOptions = DataLabelSettings.DataLabel;
using Series2 = K4Ld4pbvwoO4Bpf2Sna.ChartSeries;
using UpDownBarFormat = ChartFrameFormatting.BarFill;
using SeriesErrorBars;
using ChartDataPoints;

namespace BarSeriesRendering
{
	internal partial struct BarSeriesRenderer
	{
		internal static ArrayList CalculateBarLayout(RenderContext context, Series2 series, Rectangle plotArea, float baseline, double crossesAt, int categoryCount)
		{
			ChartArea chartArea = series.G9n8NNPJQ();
			ChartSeriesList seriesCollection = chartArea.method_7();
			AxisGroup axisGroup = series.method_20();
			int seriesCount;
			Axis2 categoryAxis;
			Axis2 valueAxis;
			if (axisGroup == AxisGroup.Primary)
			{
				categoryAxis = chartArea.method_1();
				valueAxis = chartArea.method_9();
				seriesCount = seriesCollection.CountVisibleSeries(AxisGroup.Primary);
			}
			else
			{
				categoryAxis = chartArea.method_2();
				valueAxis = chartArea.method_10();
				seriesCount = seriesCollection.CountVisibleSeries(AxisGroup.Secondary);
			}
			if (categoryAxis.CategoryType == AxisCategoryType.TimeScale)
			{
				return BarSeriesRenderer.CalculateDateAxisBarLayout(context, series, plotArea, baseline, crossesAt);
			}
			// On a logarithmic axis the bounds and the crossing point go through ToLogValue so the height
			// scale uses the same units.
			double max = (!valueAxis.IsLogarithmic) ? valueAxis.MaxValue : valueAxis.ToLogValue(valueAxis.MaxValue);
			double min = (!valueAxis.IsLogarithmic) ? valueAxis.MinValue : valueAxis.ToLogValue(valueAxis.MinValue);
			crossesAt = ((!valueAxis.IsLogarithmic) ? crossesAt : valueAxis.ToLogValue(crossesAt));
			float overlap = 0f;
			// The default gap is 1.5 bar widths and the default overlap is zero. The first series
			// of the group can override both, with values given as percentages.
			float gapWidth = 1.5f;
			Series2 groupSeries;
			if ((groupSeries = chartArea.method_7().FindFirstVisibleSeries(axisGroup)) != null)
			{
				overlap = groupSeries.Overlap / 100f;
				gapWidth = groupSeries.GapWidth / 100f;
			}
			ArrayList arrayList = new ArrayList();
			int categorySlots = 0;
			int categoryTotal = categoryCount;
			if (categoryAxis.HasMixedSeries)
			{
				categoryTotal = (int)categoryAxis.MaxValue;
			}
			if (!categoryAxis.AxisBetweenCategories && !chartArea.IsDataTableShown)
			{
				categorySlots = categoryTotal - 1;
				if (categorySlots == 0)
				{
					categorySlots = 1;
				}
			}
			else
			{
				categorySlots = categoryTotal;
			}
			double categoryWidth = (double)plotArea.Width / (double)categorySlots;
			int seriesPosition = seriesCollection.IndexOfSeriesOfType(series, axisGroup, new ChartType2[]
			{
				ChartType2.Column
			});
			// A series not found among the column series of its axis group gets no bars.
			if (seriesPosition == -1)
			{
				return arrayList;
			}
			int seriesIndex = series.cyd();
			DataPointCollection dataPoints = series.method_9();
			int i = 0;
			while (i < dataPoints.Count)
			{
				DataPoint dataPoint = dataPoints.dSJN7OMu2(i);
				// Bar width comes from dividing the category slot into units: one per series,
				// minus the overlap shared between neighbours, plus the gap. With 3 series, 0
				// overlap and gap 1.5, width = categoryWidth / 4.5; at a 90 px slot each bar is 20
				// px and the gap is 30 px.
				float barWidth = (float)categoryWidth / (seriesCount - overlap * (seriesCount - 1) + gapWidth);
				float overlapWidth = barWidth * overlap;
				float gap = barWidth * gapWidth;
				// Each later series in the column group moves right by one bar width less the
				// overlapped part. With 100% overlap the offset is zero and all series stack at
				// the same x.
				float seriesOffset = seriesPosition * (barWidth - overlapWidth);
				float barX = (float)categoryWidth * i + gap / 2f + seriesOffset;
				if (!categoryAxis.AxisBetweenCategories && !chartArea.IsDataTableShown)
				{
					// On-category placement centres each bar group on the tick, so the group
					// starts half a slot to the left.
					barX -= (float)(categoryWidth / 2.0);
				}
				if (categoryAxis.IsPlotOrderReversed)
				{
					// A reversed category axis mirrors the bar inside the plot. Subtracting
					// barWidth keeps the rectangle's left edge as its x.
					barX = plotArea.X + plotArea.Width - barX - barWidth;
				}
				else
				{
					barX = plotArea.X + barX;
				}
				if (dataPoint != null && !dataPoint.IsEmpty())
				{
					double value = dataPoint.YValue;
					// The signed height is measured from crossesAt, in pixels per value unit. A
					// value above crossesAt gives a negative height, which is upward on screen. On
					// a logarithmic axis, the value goes through ToLogValue like crossesAt, min and
					// max.
					float barHeight = (float)(crossesAt - ((!valueAxis.IsLogarithmic) ? value : valueAxis.ToLogValue(value))) / (float)(max - min) * plotArea.Height;
					bool flag = false;
					// A bar of zero height still gets a layout entry, but no data label is laid
					// out for it.
					if (barHeight == 0f)
					{
						flag = true;
					}
					SeriesErrorBar errorBar = series.method_3();
					if (errorBar != null && errorBar.DisplayType != ErrorBarEndKind.None)
					{
						PointF errorOrigin = new PointF(barX + barWidth / 2f, baseline);
						double minusAmount = 0.0;
						double plusAmount = 0.0;
						switch (errorBar.Type)
						{
						case ErrorBarKinds.ErrorBarKind.Custom:
							// Custom amounts are looked up per point. A point past the end of
							// either list gets zero on that side.
							minusAmount = ((errorBar.MinusValue.Count <= i) ? 0.0 : errorBar.dbe(errorBar.MinusValue[i]));
							plusAmount = ((errorBar.PlusValue.Count <= i) ? 0.0 : errorBar.dbe(errorBar.PlusValue[i]));
							break;
						case ErrorBarKinds.ErrorBarKind.Fixed:
							minusAmount = errorBar.Amount;
							plusAmount = minusAmount;
							break;
						case ErrorBarKinds.ErrorBarKind.Percentage:
							// Percentage error is taken from the absolute value, so negative bars
							// get a positive spread.
							minusAmount = errorBar.Amount * Math.Abs(value) / 100.0;
							plusAmount = minusAmount;
							break;
						}
						float minusLength = (float)minusAmount / (float)(max - min) * plotArea.Height;
						float plusLength = (float)plusAmount / (float)(max - min) * plotArea.Height;
						if (!valueAxis.IsPlotOrderReversed)
						{
							// The error bar is anchored at the bar's value end: the baseline moved
							// by the signed height. The direction depends on whether the value
							// axis is reversed.
							errorOrigin.Y += barHeight;
						}
						else
						{
							errorOrigin.Y -= barHeight;
						}
						errorBar.dbd(errorOrigin, minusLength, plusLength);
					}
					float barTop = baseline;
					// After this block barHeight is non-negative and barTop is the upper edge, for
					// both axis directions.
					if (!valueAxis.IsPlotOrderReversed)
					{
						if (barHeight < 0f)
						{
							barHeight = -barHeight;
							barTop -= barHeight;
						}
					}
					else if (barHeight < 0f)
					{
						barHeight = -barHeight;
					}
					else
					{
						barTop -= barHeight;
					}
					// One extra pixel of height closes the seam against the axis line. The copy
					// made before clipping is what the label pass receives.
					RectangleF rectangleF = new RectangleF(barX, barTop, barWidth, barHeight + 1f);
					RectangleF unclippedRect = new RectangleF(rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
					if (rectangleF.Y < (float)plotArea.Y)
					{
						rectangleF.Height -= (float)plotArea.Y - rectangleF.Y;
						rectangleF.Y = (float)plotArea.Y;
					}
					// A one-pixel overhang is tolerated so the extra pixel added above is not
					// trimmed at once.
					if (rectangleF.Bottom > (float)(plotArea.Bottom + 1))
					{
						rectangleF.Height -= rectangleF.Bottom - (float)plotArea.Bottom;
					}
					// Bars entirely left or right of the plot are skipped: they get no label and
					// no layout entry.
					if (rectangleF.Right >= (float)plotArea.X && rectangleF.Left <= (float)plotArea.Right)
					{
						if (rectangleF.X < (float)plotArea.X)
						{
							rectangleF.Width -= (float)plotArea.X - rectangleF.X;
							rectangleF.X = (float)plotArea.X;
						}
						else if (rectangleF.Right > (float)plotArea.Right)
						{
							rectangleF.Width -= rectangleF.Right - (float)plotArea.Right;
						}
						// Bars clipped to under about a third of their width are dropped from the
						// list.
						if (rectangleF.Width + 1f >= (barWidth - 1f) / 3f)
						{
							if (!flag)
							{
								BarSeriesRenderer.LayoutDataLabel(context, dataPoint, rectangleF, baseline, valueAxis, plotArea);
							}
							bool isAboveBaseline;
							// A bar whose value is zero touches the baseline from neither side.
							// Its side is then taken from the value axis direction, so its label
							// goes where an upward bar's would.
							if (rectangleF.Y < baseline)
							{
								isAboveBaseline = true;
							}
							else if (value != 0.0)
							{
								isAboveBaseline = false;
							}
							else
							{
								isAboveBaseline = !valueAxis.IsPlotOrderReversed;
							}
							// Each entry's layout is: series index, point index, unclipped
							// rectangle, category axis, above-baseline flag. DrawDataLabels casts
							// the items back in exactly this order.
							arrayList.Add(new object[]
							{
								seriesIndex,
								i,
								unclippedRect,
								categoryAxis,
								isAboveBaseline
							});
						}
					}
				}
				i++;
			}
			return arrayList;
		}

		private static void FitLabelArea(RenderContext context, UpDownBarFormat format, RectangleF area)
		{
			// The label area is set before the border shrink, so only the border format sees the
			// reduced rectangle.
			format.GetFill().AddRectangleF(area);
			if (format.method_2().ZHq0kgJmR())
			{
				// Half the border width is taken off so the stroke stays inside the area. This is
				// done only when the area is wider than that half width.
				if (area.Width > format.method_2().Bu1BrvLAh() / 2f)
				{
					area.Width -= format.method_2().Bu1BrvLAh() / 2f;
				}
				// Height is kept at least one pixel.
				if (area.Height < 1f)
				{
					area.Height = 1f;
				}
				format.method_2().fVuKor3XA(area);
			}
		}

		/// <summary>
		/// This is the date-axis variant. The x position comes from the time-unit distance between
		/// the point's category value and the axis minimum, not from the point index.
		/// </summary>
		private static ArrayList CalculateDateAxisBarLayout(RenderContext context, Series2 series, Rectangle plotArea, float baseline, double crossesAt)
		{
			ChartArea chartArea = series.G9n8NNPJQ();
			ChartSeriesList seriesCollection = chartArea.method_7();
			AxisGroup axisGroup = series.method_20();
			float overlap = 0f;
			float gapWidth = 1.5f;
			Series2 groupSeries = chartArea.method_7().FindFirstVisibleSeries(axisGroup);
			if (groupSeries != null)
			{
				overlap = groupSeries.Overlap / 100f;
				gapWidth = groupSeries.GapWidth / 100f;
			}
			int seriesCount;
			Axis2 categoryAxis;
			Axis2 valueAxis;
			ArrayList categoryValues;
			if (axisGroup == AxisGroup.Primary)
			{
				categoryAxis = chartArea.method_1();
				valueAxis = chartArea.method_9();
				seriesCount = seriesCollection.CountVisibleSeries(AxisGroup.Primary);
				categoryValues = AxisLayoutHelper.ConvertToIntList(chartArea.method_7().GetPrimaryCategories(), chartArea.IsDate1904());
			}
			else
			{
				categoryAxis = chartArea.method_2();
				valueAxis = chartArea.method_10();
				seriesCount = seriesCollection.CountVisibleSeries(AxisGroup.Secondary);
				categoryValues = AxisLayoutHelper.ConvertToIntList(chartArea.method_7().GetSecondaryCategories(), chartArea.IsDate1904());
			}
			double max = (!valueAxis.IsLogarithmic) ? valueAxis.MaxValue : valueAxis.ToLogValue(valueAxis.MaxValue);
			double min = (!valueAxis.IsLogarithmic) ? valueAxis.MinValue : valueAxis.ToLogValue(valueAxis.MinValue);
			crossesAt = ((!valueAxis.IsLogarithmic) ? crossesAt : valueAxis.ToLogValue(crossesAt));
			ArrayList arrayList = new ArrayList();
			int count = categoryValues.Count;
			DateAxisUnit baseUnit = categoryAxis.BaseUnitScale;
			int axisMin = (int)categoryAxis.MinValue;
			int axisMax = (int)categoryAxis.MaxValue;
			int categorySlots = 0;
			if (!categoryAxis.AxisBetweenCategories && !chartArea.IsDataTableShown)
			{
				categorySlots = AxisRenderer.CountUnits(baseUnit, axisMax, axisMin, chartArea.IsDate1904());
				if (categorySlots == 0)
				{
					categorySlots = 1;
				}
			}
			else
			{
				// Between-categories layout needs one more slot than the number of unit steps from
				// min to max.
				categorySlots = AxisRenderer.CountUnits(baseUnit, axisMax, axisMin, chartArea.IsDate1904()) + 1;
			}
			double categoryWidth = (double)plotArea.Width / (double)categorySlots;
			int i = 0;
			while (i < count)
			{
				DataPoint dataPoint = series.method_9().dSJN7OMu2(i);
				float barWidth = (float)(categoryWidth / (seriesCount - overlap * (seriesCount - 1) + gapWidth));
				float overlapWidth = barWidth * overlap;
				float gap = barWidth * gapWidth;
				// Category values go through their string form to become int. Each value is
				// snapped to the base time unit before the offset is measured.
				int categoryValue = int.Parse(categoryValues[i].ToString());
				categoryValue = AxisRenderer.AlignToUnit(baseUnit, categoryValue, chartArea.IsDate1904());
				int categoryOffset = AxisRenderer.CountUnits(baseUnit, categoryValue, axisMin, chartArea.IsDate1904());
				float categoryX = (float)(categoryWidth * categoryOffset);
				if (!categoryAxis.AxisBetweenCategories && !chartArea.IsDataTableShown)
				{
					categoryX -= (float)(categoryWidth / 2.0);
				}
				float barX = 0f;
				if (categoryAxis.IsPlotOrderReversed)
				{
					// The reversed layout mirrors the whole slot. The extra pixel mirrors the +1
					// used in the forward case.
					barX = plotArea.X + plotArea.Width - categoryX - gap / 2f - barWidth - 1f;
				}
				else
				{
					barX = plotArea.X + categoryX + gap / 2f + 1f;
				}
				int seriesPosition = seriesCollection.IndexOfSeriesOfType(series, axisGroup, new ChartType2[]
				{
					ChartType2.Column
				});
				if (seriesPosition == -1)
				{
					return arrayList;
				}
				int seriesIndex = series.cyd();
				if (categoryAxis.IsPlotOrderReversed)
				{
					// On a reversed axis the series offset runs leftward, so series order stays
					// mirrored as well.
					barX -= seriesPosition * (barWidth - overlapWidth);
				}
				else
				{
					barX += seriesPosition * (barWidth - overlapWidth);
				}
				if (dataPoint != null && !dataPoint.IsEmpty())
				{
					double value = dataPoint.YValue;
					float barHeight = (float)(crossesAt - ((!valueAxis.IsLogarithmic) ? value : valueAxis.ToLogValue(value))) / (float)(max - min) * plotArea.Height;
					bool flag = false;
					if (barHeight == 0f)
					{
						flag = true;
					}
					SeriesErrorBar errorBar = series.method_3();
					if (errorBar != null)
					{
						if (errorBar.DisplayType != ErrorBarEndKind.None)
						{
							PointF errorOrigin = new PointF(barX + barWidth / 2f, baseline);
							double minusAmount = 0.0;
							double plusAmount = 0.0;
							float minusLength = 0f;
							float plusLength = 0f;
							switch (errorBar.Type)
							{
							case ErrorBarKinds.ErrorBarKind.Custom:
								minusAmount = ((errorBar.MinusValue.Count <= i) ? 0.0 : errorBar.dbe(errorBar.MinusValue[i]));
								plusAmount = ((errorBar.PlusValue.Count <= i) ? 0.0 : errorBar.dbe(errorBar.PlusValue[i]));
								break;
							case ErrorBarKinds.ErrorBarKind.Fixed:
								minusAmount = errorBar.Amount;
								plusAmount = minusAmount;
								break;
							case ErrorBarKinds.ErrorBarKind.Percentage:
								minusAmount = errorBar.Amount * Math.Abs(value) / 100.0;
								plusAmount = minusAmount;
								break;
							}
							minusLength = (float)minusAmount / (float)(max - min) * plotArea.Height;
							plusLength = (float)plusAmount / (float)(max - min) * plotArea.Height;
							if (!valueAxis.IsPlotOrderReversed)
							{
								errorOrigin.Y += barHeight;
							}
							else
							{
								errorOrigin.Y -= barHeight;
							}
							errorBar.dbd(errorOrigin, minusLength, plusLength);
						}
					}
					float barTop = baseline;
					if (!valueAxis.IsPlotOrderReversed)
					{
						if (barHeight < 0f)
						{
							barHeight = -barHeight;
							barTop -= barHeight;
						}
					}
					else if (barHeight < 0f)
					{
						barHeight = -barHeight;
					}
					else
					{
						barTop -= barHeight;
					}
					RectangleF rectangleF = new RectangleF(barX, barTop, barWidth, barHeight + 1f);
					RectangleF unclippedRect = new RectangleF(rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
					if (rectangleF.Y < (float)plotArea.Y)
					{
						rectangleF.Height -= (float)plotArea.Y - rectangleF.Y;
						rectangleF.Y = (float)plotArea.Y;
					}
					if (rectangleF.Bottom > (float)(plotArea.Bottom + 1))
					{
						rectangleF.Height -= rectangleF.Bottom - (float)plotArea.Bottom;
					}
					if (rectangleF.Right >= (float)plotArea.X && rectangleF.Left <= (float)plotArea.Right)
					{
						if (rectangleF.X < (float)plotArea.X)
						{
							rectangleF.Width -= (float)plotArea.X - rectangleF.X;
							rectangleF.X = (float)plotArea.X;
						}
						else if (rectangleF.Right > (float)plotArea.Right)
						{
							rectangleF.Width -= rectangleF.Right - (float)plotArea.Right;
						}
						if (rectangleF.Width + 1f >= (barWidth - 1f) / 3f)
						{
							if (!flag)
							{
								BarSeriesRenderer.LayoutDataLabel(context, dataPoint, rectangleF, baseline, valueAxis, plotArea);
							}
							bool isAboveBaseline;
							if (rectangleF.Y < baseline)
							{
								isAboveBaseline = true;
							}
							else if (value != 0.0)
							{
								isAboveBaseline = false;
							}
							else
							{
								isAboveBaseline = !valueAxis.IsPlotOrderReversed;
							}
							arrayList.Add(new object[]
							{
								seriesIndex,
								i,
								unclippedRect,
								categoryAxis,
								isAboveBaseline
							});
						}
					}
				}
				i++;
			}
			return arrayList;
		}

		internal static void LayoutDataLabel(RenderContext context, DataPoint dataPoint, RectangleF barRect, float baseline, Axis2 valueAxis, Rectangle plotArea)
		{
			if (dataPoint.method_3().Formatting != FormattingMode.None || dataPoint.method_4().ZHq0kgJmR())
			{
				// The point is handed the unclipped-to-bottom rectangle before any adjustment is
				// made here.
				dataPoint.method_9(new RectangleF(barRect.X, barRect.Y, barRect.Width, barRect.Height));
			}
			BarSeriesRenderer.ApplyDefaultLabelColors(dataPoint);
			if (dataPoint.method_3().Formatting != FormattingMode.None)
			{
				// The fill is trimmed at the plot bottom unless NcLUQ2fDH holds for the line
				// format.
				if (barRect.Bottom > (float)plotArea.Bottom && !dataPoint.method_4().NcLUQ2fDH())
				{
					barRect.Height -= barRect.Bottom - (float)plotArea.Bottom;
				}
				dataPoint.method_3().AddRectangleF(barRect);
			}
			// The outline rectangle shrinks by half the line width on each axis so the stroke is
			// centred inside the fill.
			barRect.Width -= dataPoint.method_4().Bu1BrvLAh() / 2f;
			barRect.Height -= dataPoint.method_4().Bu1BrvLAh() / 2f;
			dataPoint.method_4().fVuKor3XA(barRect);
		}

		internal static void ApplyDefaultLabelColors(DataPoint dataPoint)
		{
			DataPointFormat labelFormat = dataPoint.method_3();
			HighLowLineSet lineFormat = dataPoint.method_4();
			if (labelFormat.ShouldInvertFill() && !labelFormat.HasCustomFill() && labelFormat.Formatting != FormattingMode.None)
			{
				// With 16 or fewer (GetStyle), inverted fills fall back to a white background
				// with a black outline. The outline is left alone when its formatting is
				// automatic. Otherwise the foreground colour is copied to the background.
				if (dataPoint.LonZKh2CN().GetStyle() <= 16)
				{
					if (labelFormat.BackgroundColor.IsEmpty)
					{
						labelFormat.BackgroundColor = System.Drawing.Color.White;
					}
					if (lineFormat.Formatting != FormattingMode.Automatic)
					{
						lineFormat.Color = System.Drawing.Color.Black;
					}
				}
				else
				{
					labelFormat.BackgroundColor = labelFormat.ForegroundColor;
				}
			}
		}

		internal static void DrawDataLabels(RenderContext context, ChartArea chartArea, ArrayList layouts)
		{
			for (int i = 0; i < layouts.Count; i++)
			{
				object[] array = (object[])layouts[i];
				int seriesIndex = (int)array[0];
				int pointIndex = (int)array[1];
				RectangleF rectangleF = (RectangleF)array[2];
				Axis2 axis = (Axis2)array[3];
				bool flag = (bool)array[4];
				// The label width is capped at a fraction MathHelper.czn of the chart area width.
				int maxWidth = (int)(chartArea.Width * MathHelper.czn);
				BarSeriesRenderer.PositionDataLabel(context, axis, seriesIndex, pointIndex, rectangleF, flag, maxWidth);
			}
		}

		private static void PositionDataLabel(RenderContext context, Axis2 axis, int seriesIndex, int pointIndex, RectangleF barRect, bool isAboveBaseline, int maxWidth)
		{
			ChartSeriesList seriesCollection = axis.GetChart().method_7();
			seriesCollection.GetSeries(seriesIndex);
			LabelOptions labelOptions = seriesCollection.GetSeries(seriesIndex).method_9().dSJN7OMu2(pointIndex).method_6();
			SizeF sizeF = LabelFormatter.dcz(context, axis, seriesCollection, seriesIndex, pointIndex, maxWidth);
			float x = barRect.X + barRect.Width / 2f - sizeF.Width / 2f;
			float y = 0f;
			LabelPosition position = labelOptions.GetPosition();
			if (position == LabelPosition.Automatic)
			{
				// Automatic position resolves to the default position for the series type.
				position = LabelFormatter.P6PdboCmM(seriesCollection.GetSeries(seriesIndex).Type);
			}
			switch (position)
			{
			default:
			{
				if (isAboveBaseline)
				{
					// Outside-end placement sits just beyond the bar's value end: above the bar
					// for upward bars, below it for downward ones.
					y = barRect.Y - sizeF.Height;
					y += -1f;
				}
				else
				{
					y = barRect.Y + barRect.Height;
					y += 5f;
				}
				break;
			}
			case LabelPosition.Center:
			{
				y = barRect.Y + barRect.Height / 2f - sizeF.Height / 2f;
				break;
			}
			case LabelPosition.InsideBase:
			{
				if (isAboveBaseline)
				{
					y = barRect.Y + barRect.Height - sizeF.Height;
					y += -1f;
				}
				else
				{
					y = barRect.Y;
					y += 5f;
				}
				break;
			}
			case LabelPosition.InsideEnd:
			{
				if (isAboveBaseline)
				{
					y = barRect.Y;
					y += 5f;
					break;
				}
				y = barRect.Y + barRect.Height - sizeF.Height;
				y += -1f;
				break;
			}
			}
			if (seriesCollection.GetSeries(seriesIndex).VdRu2fX6h(new ChartType2[]
			{
				ChartType2.Column
			}))
			{
				// For column series, a label that would run past the bar bottom (above baseline)
				// is pulled back up. A label that would start above the bar top (below baseline)
				// is pushed down to it.
				if (isAboveBaseline)
				{
					if (y + LabelFormatter.gZhhvvR2Z + sizeF.Height > barRect.Bottom)
					{
						y -= y + LabelFormatter.gZhhvvR2Z + sizeF.Height - barRect.Bottom;
					}
				}
				else if (y < barRect.Y)
				{
					y += barRect.Y - y;
				}
			}
			labelOptions.method_0().cxb = new Rectangle(MathHelper.DuNYBLqfi(x), MathHelper.DuNYBLqfi(y), MathHelper.T9psCURnb(sizeF.Width), MathHelper.T9psCURnb(sizeF.Height));
			labelOptions.method_0().fVuKor3XA();
			LabelFormatter.dda(context, axis, seriesCollection, seriesIndex, pointIndex, labelOptions.method_0().cxa);
		}

		internal static void DrawSeriesLine(RenderContext context, Series2 series, ArrayList points, Rectangle plotArea)
		{
			// The graphics state and smoothing mode are saved here and restored at the end,
			// because the plot-area clip and high-quality smoothing apply only to this drawing.
			GraphicsState gstate = context.SaveState();
			SmoothingMode smoothingMode = context.GetSmoothingMode();
			context.SetSmoothingMode(SmoothingMode.HighQuality);
			RectangleF clipBounds = context.GetClipBounds();
			context.SetClip(plotArea);
			for (int i = 0; i < points.Count; i++)
			{
				if (points[i] != null)
				{
					PointF pointF = (PointF)points[i];
					// Points are stored in tenth-pixel units, so they are divided by 10 before
					// being tested against the clip bounds. Points outside are set to null, which
					// breaks the line there.
					if (BarSeriesRenderer.IsPointOutside(new PointF(pointF.X / 10f, pointF.Y / 10f), clipBounds))
					{
						points[i] = null;
					}
				}
			}
			if (series.Smooth)
			{
				if (points.Count > 1)
				{
					ArrayList segment = new ArrayList();
					for (int j = 0; j < points.Count; j++)
					{
						DataPoint dataPoint = series.method_9().dSJN7OMu2(j);
						// Radar charts close the loop. The last point reuses the first data
						// point's formatting and visibility.
						if (j == points.Count - 1 && (series.Type == ChartType2.Radar || series.Type == ChartType2.RadarWithDataMarkers))
						{
							dataPoint = series.method_9().dSJN7OMu2(0);
						}
						// A missing data point ends the current segment. Segments need at least
						// two points to be drawn.
						if (dataPoint == null)
						{
							if (segment.Count > 1)
							{
								BarSeriesRenderer.DrawSmoothedCurve(context, series, segment, plotArea);
							}
							segment.Clear();
						}
						else if (dataPoint == null || (!dataPoint.IsNull() && !dataPoint.IsHidden() && !dataPoint.IsBlank()))
						{
							if (points[j] != null)
							{
								PointF value = (PointF)points[j];
								segment.Add(value);
							}
							else
							{
								if (segment.Count > 1)
								{
									BarSeriesRenderer.DrawSmoothedCurve(context, series, segment, plotArea);
								}
								segment.Clear();
							}
						}
					}
					if (segment.Count > 1)
					{
						BarSeriesRenderer.DrawSmoothedCurve(context, series, segment, plotArea);
					}
				}
			}
			else if (points.Count > 1)
			{
				ArrayList segment2 = new ArrayList();
				object first = null;
				DataPoint previous = null;
				int j = 0;
				for (; j < points.Count; j++)
				{
					DataPoint dataPoint = series.method_9().dSJN7OMu2(j);
					if (dataPoint == null || (!dataPoint.IsNull() && !dataPoint.IsHidden() && !dataPoint.IsBlank()))
					{
						first = points[j];
						previous = dataPoint;
						if (first != null)
						{
							segment2.Add(first);
						}
						break;
					}
				}
				for (j = 1; j < points.Count; j++)
				{
					object next = points[j];
					DataPoint dataPoint = series.method_9().dSJN7OMu2(j);
					if (j == points.Count - 1 && (series.Type == ChartType2.Radar || series.Type == ChartType2.RadarWithDataMarkers))
					{
						dataPoint = series.method_9().dSJN7OMu2(0);
					}
					if (dataPoint == null || (!dataPoint.IsNull() && !dataPoint.IsHidden() && !dataPoint.IsBlank()))
					{
						if (dataPoint != null && next != null)
						{
							// A change in line format between neighbours ends the segment. The
							// last point is carried into the next segment so the line stays
							// joined.
							if (previous != null && !previous.method_4().dSJN7OMu2(dataPoint.method_4()) && segment2.Count > 1)
							{
								PointF[] points1 = BarSeriesRenderer.ToPointArray(segment2);
								BarSeriesRenderer.DrawSmoothedPath(context, points1, previous);
								previous = dataPoint;
								PointF lastPoint = (PointF)segment2[segment2.Count - 1];
								segment2.Clear();
								if (next != null)
								{
									segment2.Add(lastPoint);
									segment2.Add(next);
									continue;
								}
							}
							if (next != null)
							{
								segment2.Add(next);
							}
							previous = dataPoint;
						}
						else
						{
							if (segment2.Count > 1)
							{
								PointF[] points2 = BarSeriesRenderer.ToPointArray(segment2);
								BarSeriesRenderer.DrawSmoothedPath(context, points2, previous);
							}
							segment2.Clear();
							previous = dataPoint;
						}
					}
				}
				if (segment2.Count > 1)
				{
					PointF[] points3 = BarSeriesRenderer.ToPointArray(segment2);
					BarSeriesRenderer.DrawSmoothedPath(context, points3, previous);
				}
			}
			context.SetSmoothingMode(smoothingMode);
			context.RestoreState(gstate);
		}

		private static double CalculateAngle(PointF first, PointF vertex, PointF last)
		{
			double sideA = Math.Sqrt(Math.Pow((double)(vertex.Y - first.Y), 2.0) + Math.Pow((double)(vertex.X - first.X), 2.0));
			double sideB = Math.Sqrt(Math.Pow((double)(last.Y - vertex.Y), 2.0) + Math.Pow((double)(last.X - vertex.X), 2.0));
			double sideC = Math.Sqrt(Math.Pow((double)(last.Y - first.Y), 2.0) + Math.Pow((double)(last.X - first.X), 2.0));
			// This is the law of cosines for the angle at vertex. Coincident points make a side
			// zero and the result NaN, which is one reason duplicates are removed beforehand.
			double d = (Math.Pow(sideA, 2.0) + Math.Pow(sideB, 2.0) - Math.Pow(sideC, 2.0)) / (2.0 * sideA * sideB);
			return Math.Acos(d);
		}

		private static void DrawSmoothedPath(RenderContext context, PointF[] points, DataPoint dataPoint)
		{
			// Exactly two points are drawn as a single segment. Callers pass at least two.
			if (points.Length < 3)
			{
				dataPoint.method_4().G9n8NNPJQ(points[0], points[1]);
				return;
			}
			BarSeriesRenderer.RemoveDuplicatePoints(ref points);
			ArrayList arrayList = new ArrayList();
			PointF previous = points[0];
			PointF current = points[1];
			arrayList.Add(previous);
			arrayList.Add(current);
			for (int i = 2; i < points.Length; i++)
			{
				PointF pointF = points[i];
				double angle = BarSeriesRenderer.CalculateAngle(previous, current, pointF);
				angle = angle * 180.0 / 3.1415926535897931;
				// A turn sharper than 30 degrees ends the polyline and draws that edge on its own,
				// so the pen join does not spike at the corner.
				if (angle < 30.0)
				{
					BarSeriesRenderer.DrawPolyline(context, arrayList, dataPoint);
					dataPoint.method_4().G9n8NNPJQ(current, pointF);
					previous = current;
					current = pointF;
					arrayList.Clear();
					arrayList.Add(previous);
					arrayList.Add(current);
				}
				else
				{
					arrayList.Add(pointF);
					previous = current;
					current = pointF;
				}
			}
			if (arrayList.Count > 1)
			{
				BarSeriesRenderer.DrawPolyline(context, arrayList, dataPoint);
			}
		}

		private static void DrawPolyline(RenderContext context, ArrayList points, DataPoint dataPoint)
		{
			if (points.Count == 2)
			{
				dataPoint.method_4().G9n8NNPJQ((PointF)points[0], (PointF)points[1]);
				return;
			}
			GraphicsPath graphicsPath = new GraphicsPath();
			PointF[] pointArray = BarSeriesRenderer.ToPointArray(points);
			graphicsPath.AddLines(pointArray);
			Pen pen = dataPoint.method_4().cyj(graphicsPath);
			context.DrawPath(pen, graphicsPath);
			pen.Dispose();
		}

		private static void RemoveDuplicatePoints(ref PointF[] points)
		{
			PointF empty = PointF.Empty;
			if (points.Length > 0)
			{
				empty = points[0];
			}
			int removed = 0;
			int i = 1;
			while (i < points.Length)
			{
				PointF pointF = points[i];
				// At least two points are always kept. Points within one pixel of the last kept
				// point are marked empty and then compacted out.
				if (points.Length - removed <= 2)
				{
					break;
				}
				if (Math.Abs(empty.X - pointF.X) < 1f && Math.Abs(empty.Y - pointF.Y) < 1f)
				{
					// PointF.Empty marks a removed point. A genuine point at (0,0) would also be
					// dropped during compaction.
					points[i] = PointF.Empty;
					removed++;
				}
				else
				{
					empty = points[i];
				}
				i++;
			}
			if (removed > 0)
			{
				PointF[] array = new PointF[points.Length - removed];
				int index = 0;
				for (int j = 0; j < points.Length; j++)
				{
					if (!points[j].IsEmpty)
					{
						array[index] = points[j];
						index++;
					}
				}
				points = array;
			}
		}

		internal static PointF[] ToPointArray(IList list)
		{
			PointF[] array = new PointF[list.Count];
			for (int i = 0; i < list.Count; i++)
			{
				array[i] = (PointF)list[i];
			}
			return array;
		}
	}
}
