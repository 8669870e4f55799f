/*
 * Widens axis limits so error bars fit, and computes an axis's value range from its series by
 * splitting them into type groups and merging each group's plain, stacked or percent range. It
 * also picks a label side for each axis and derives a label dock from that side, so the dock step
 * depends on the side being set first. It builds legend entries for each sorted series, with
 * trendline entries inserted in index order. Several methods act only for a given result of
 * FeatureFlags.iew on their key. GetMaxPointCount and GetStackingMode feed the range code.
 */
using System;
using Resources2;
using System.Collections;
using AxisRendering;
using SeriesPlotOrdering;
using LegendEntryItems;
using ChartEnums;
using ChartAxisModel;
using ChartSeriesLists;
using SeriesDataPoints;
using K4Ld4pbvwoO4Bpf2Sna;
using ChartEntryHolders;
using SeriesErrorBars;
using ChartDataPoints;
using LegendEntryLists;
using ChartRenderModels;
using SeriesTrendlines;
using ChartLabelAlignment;
using AxisLabelDocking;
using AxisLayoutMath;
using ErrorBarEnds;
using AxisCrossTypes;
using LegendEntrySources;

namespace ChartLayout
{
	internal partial class AxisLayout
	{
		/// <summary>
		/// Acts only when FeatureFlags.iew(8388) is true. For each point whose error bar end
		/// reaches past MaxValue or MinValue, it adds ticks one MajorUnit apart to axis.Labels:
		/// higher ticks go in at index 0 and lower ticks at the end. The limit is then reset from
		/// scaleValues[0] or the last entry, so the code reads the list as running from high to
		/// low.
		/// </summary>
		private static void ExpandAxisRange(Axis2 axis, ChartSeriesList seriesCollection)
		{
			bool enabled = FeatureFlags.iew(8388);
			if (enabled)
			{
				ArrayList scaleValues = axis.Labels;
				// Vertical and SecondaryVertical count as the value axis, which uses Y values and
				// the error bar from method_4. Any other position uses X values and GetXErrorBar.
				bool isValueAxis = axis.GetPosition() == AxisDirection.AxisDirection.Vertical || axis.GetPosition() == AxisDirection.AxisDirection.SecondaryVertical;
				// Stacking below sums only series earlier in this sorted order, so the order
				// returned by GetSortedSeries decides each stack top.
				IList list = seriesCollection.GetSortedSeries();
				for (int i = 0; i < list.Count; i++)
				{
					ChartSeries series = (ChartSeries)list[i];
					ChartType2 chartType = series.method_22();
					SeriesErrorBar errorBar = isValueAxis ? series.method_4() : series.GetXErrorBar();
					// A series with no error bar, or one whose DisplayType is None, leaves the
					// axis untouched.
					bool skipSeries = errorBar == null || errorBar.DisplayType == ErrorBarEndKind.None;
					if (skipSeries)
					{
						continue;
					}
					int pointIndex = 0;
					while (pointIndex < series.method_10().Count)
					{
						DataPoint point = series.method_10().crj(pointIndex);
						double value = 0.0;
						bool useYValue = isValueAxis;
						if (useYValue)
						{
							value = point.YValue;
						}
						else
						{
							value = point.XValue;
						}
						double minus = 0.0;
						double plus = 0.0;
						// Custom reads per-point amounts from MinusValue and PlusValue through
						// DJrZOS3qk, using 0 when a list is shorter than the point index.
						// FixedValue puts Amount on both sides. Percent uses Amount percent of the
						// absolute value, so Amount 10 with value -50 gives 5 on each side. Any
						// other kind leaves both amounts at 0, so nothing expands.
						switch (errorBar.Type)
						{
						case ErrorBarKinds.ErrorBarKind.Custom:
							minus = ((errorBar.MinusValue.Count > pointIndex) ? errorBar.DJrZOS3qk(errorBar.MinusValue[pointIndex]) : 0.0);
							plus = ((errorBar.PlusValue.Count > pointIndex) ? errorBar.DJrZOS3qk(errorBar.PlusValue[pointIndex]) : 0.0);
							break;
						case ErrorBarKinds.ErrorBarKind.FixedValue:
							minus = (plus = errorBar.Amount);
							break;
						case ErrorBarKinds.ErrorBarKind.Percent:
							minus = (plus = errorBar.Amount * Math.Abs(value) / 100.0);
							break;
						}
						bool stackOnValueAxis = isValueAxis;
						if (stackOnValueAxis)
						{
							// For stacked columns and bars, the bar end sits on the stack top.
							// That top is this value plus the same-index Y values of earlier
							// series with the same sign, where zero counts as non-positive. For
							// example, earlier values 3 and -2 with this value 4 give a top of 7.
							bool isStacked = chartType == ChartType2.ColumnStacked || chartType == ChartType2.BarStacked;
							if (isStacked)
							{
								double stackedValue = value;
								for (int j = 0; j < i; j++)
								{
									DataPoint previousPoint = ((ChartSeries)list[j]).method_10().crj(pointIndex);
									bool hasPreviousPoint = previousPoint != null;
									if (hasPreviousPoint)
									{
										double previousValue = previousPoint.YValue;
										bool bothPositive = previousValue > 0.0 && value > 0.0;
										if (bothPositive)
										{
											stackedValue += previousValue;
										}
										bool bothNotPositive = previousValue <= 0.0 && value <= 0.0;
										if (bothNotPositive)
										{
											stackedValue += previousValue;
										}
									}
								}
								value = stackedValue;
							}
							else
							{
								// For 100 percent stacked types, the stack top is found the same
								// way. It is then scaled, together with both bar amounts, by 100
								// over the absolute total at this index.
								bool isPercentStacked = chartType == ChartType2.Column100PercentStacked || chartType == ChartType2.Bar100PercentStacked;
								if (isPercentStacked)
								{
									double stackedValue = value;
									double total = 0.0;
									for (int k = 0; k < i; k++)
									{
										DataPoint previousPoint = ((ChartSeries)list[k]).method_10().crj(pointIndex);
										bool hasPreviousPoint = previousPoint != null;
										if (hasPreviousPoint)
										{
											double previousValue = previousPoint.YValue;
											bool bothPositive = previousValue > 0.0 && value > 0.0;
											if (bothPositive)
											{
												stackedValue += previousValue;
											}
											bool bothNotPositive = previousValue <= 0.0 && value <= 0.0;
											if (bothNotPositive)
											{
												stackedValue += previousValue;
											}
										}
									}
									// The total covers every series in the list, including this
									// one and later ones. For example, earlier values 3 and -1
									// with this value 4 give a total of 8. The top of 7 becomes
									// 87.5, and a plus amount of 2 becomes 25.
									for (int l = 0; l < list.Count; l++)
									{
										DataPoint otherPoint = ((ChartSeries)list[l]).method_10().crj(pointIndex);
										bool hasOtherPoint = otherPoint != null;
										if (hasOtherPoint)
										{
											double otherValue = otherPoint.YValue;
											total += Math.Abs(otherValue);
										}
									}
									value = stackedValue * 100.0 / total;
									plus = plus * 100.0 / total;
									minus = minus * 100.0 / total;
								}
							}
						}
						// A positive plus amount whose end reaches MaxValue (equality counts) adds
						// ticks only if the plus end is drawn. For example, with MaxValue 10, unit
						// 2, value 9 and plus 4, the loop stops past 15 after adding 12 and 14.
						// MaxValue becomes 14, the last tick inserted at index 0.
						bool plusAboveMaximum = plus > 0.0 && plus + value >= axis.MaxValue;
						if (plusAboveMaximum)
						{
							bool showsPlus = errorBar.DisplayType == ErrorBarEndKind.Both || errorBar.DisplayType == ErrorBarEndKind.Plus;
							if (showsPlus)
							{
								double tick = axis.MaxValue + axis.MajorUnit;
								while (tick <= plus + value + axis.MajorUnit)
								{
									scaleValues.Insert(0, tick);
									tick += axis.MajorUnit;
								}
								axis.MaxValue = (double)scaleValues[0];
							}
						}
						// A negative amount flips sides. A negative minus moves the minus end
						// upward, so it is checked against MaxValue, while a negative plus is
						// checked against MinValue further down.
						bool minusAboveMaximum = minus < 0.0 && -minus + value >= axis.MaxValue;
						if (minusAboveMaximum)
						{
							bool showsMinus = errorBar.DisplayType == ErrorBarEndKind.Both || errorBar.DisplayType == ErrorBarEndKind.Minus;
							if (showsMinus)
							{
								double tick = axis.MaxValue + axis.MajorUnit;
								while (tick <= -minus + value + axis.MajorUnit)
								{
									scaleValues.Insert(0, tick);
									tick += axis.MajorUnit;
								}
								axis.MaxValue = (double)scaleValues[0];
							}
						}
						// A positive minus whose end reaches MinValue appends ticks downward until
						// one unit below the end. For example, with MinValue 0, unit 5, value 3
						// and minus 10, it appends -5 and -10 (it stops before -15 because the
						// limit is -12). MinValue becomes -10.
						bool minusBelowMinimum = minus > 0.0 && value - minus <= axis.MinValue;
						if (minusBelowMinimum)
						{
							bool showsMinus = errorBar.DisplayType == ErrorBarEndKind.Both || errorBar.DisplayType == ErrorBarEndKind.Minus;
							if (showsMinus)
							{
								double tick = axis.MinValue - axis.MajorUnit;
								while (tick >= value - minus - axis.MajorUnit)
								{
									scaleValues.Add(tick);
									tick -= axis.MajorUnit;
								}
								axis.MinValue = (double)scaleValues[scaleValues.Count - 1];
							}
						}
						bool plusBelowMinimum = plus < 0.0 && value + plus <= axis.MinValue;
						if (plusBelowMinimum)
						{
							bool showsPlus = errorBar.DisplayType == ErrorBarEndKind.Both || errorBar.DisplayType == ErrorBarEndKind.Plus;
							if (showsPlus)
							{
								double tick = axis.MinValue - axis.MajorUnit;
								while (tick >= value + plus - axis.MajorUnit)
								{
									scaleValues.Add(tick);
									tick -= axis.MajorUnit;
								}
								axis.MinValue = (double)scaleValues[scaleValues.Count - 1];
							}
						}
						pointIndex++;
					}
				}
			}
		}

		/// <summary>
		/// Sets label sides on the axes from method_1, method_2, method_9 and method_10. The first
		/// and third take categoryRotated, and the second and fourth take valueRotated.
		/// </summary>
		internal static void ApplyAxisOrientation(ChartModel chart, bool categoryRotated, bool valueRotated)
		{
			AxisLayout.ApplyAxisPosition(chart.method_1(), categoryRotated);
			AxisLayout.ApplyAxisPosition(chart.method_2(), valueRotated);
			AxisLayout.ApplyAxisPosition(chart.method_9(), categoryRotated);
			AxisLayout.ApplyAxisPosition(chart.method_10(), valueRotated);
		}

		/// <summary>
		/// Acts only when FeatureFlags.iew(8392) is true and GetCrossAxis finds a cross axis.
		/// Labels take the far side when exactly one of two things holds for the cross axis: it
		/// crosses at Maximum, or its plot order is reversed. The far side is Right for a vertical
		/// axis and Top otherwise, and is reversed (Top for vertical, Right otherwise) when
		/// rotated. If both or neither hold, labels take the near side: Left or Bottom, reversed
		/// likewise when rotated.
		/// </summary>
		internal static void ApplyAxisPosition(Axis2 axis, bool isRotated)
		{
			bool enabled = FeatureFlags.iew(8392);
			if (enabled)
			{
				Axis2 crossAxis = AxisLabelRenderer.GetCrossAxis(axis);
				bool noCrossAxis = crossAxis == null;
				if (!noCrossAxis)
				{
					bool crossesAtMaximum = crossAxis.CrossType == AxisCrossType.Maximum && !crossAxis.IsPlotOrderReversed;
					if (crossesAtMaximum)
					{
						bool notRotated = !isRotated;
						if (notRotated)
						{
							bool isVertical = axis.IsVertical();
							if (isVertical)
							{
								axis.SetLabelAlignment(LabelAlignment.Right);
							}
							else
							{
								axis.SetLabelAlignment(LabelAlignment.Top);
							}
						}
						else
						{
							bool isVertical = axis.IsVertical();
							if (isVertical)
							{
								axis.SetLabelAlignment(LabelAlignment.Top);
							}
							else
							{
								axis.SetLabelAlignment(LabelAlignment.Right);
							}
						}
					}
					else
					{
						bool reversedCrossing = crossAxis.CrossType != AxisCrossType.Maximum && crossAxis.IsPlotOrderReversed;
						if (reversedCrossing)
						{
							bool notRotated = !isRotated;
							if (notRotated)
							{
								bool isVertical = axis.IsVertical();
								if (isVertical)
								{
									axis.SetLabelAlignment(LabelAlignment.Right);
								}
								else
								{
									axis.SetLabelAlignment(LabelAlignment.Top);
								}
							}
							else
							{
								bool isVertical = axis.IsVertical();
								if (isVertical)
								{
									axis.SetLabelAlignment(LabelAlignment.Top);
								}
								else
								{
									axis.SetLabelAlignment(LabelAlignment.Right);
								}
							}
						}
						else
						{
							bool notRotated = !isRotated;
							if (notRotated)
							{
								bool isVertical = axis.IsVertical();
								if (isVertical)
								{
									axis.SetLabelAlignment(LabelAlignment.Left);
								}
								else
								{
									axis.SetLabelAlignment(LabelAlignment.Bottom);
								}
							}
							else
							{
								bool isVertical = axis.IsVertical();
								if (isVertical)
								{
									axis.SetLabelAlignment(LabelAlignment.Bottom);
								}
								else
								{
									axis.SetLabelAlignment(LabelAlignment.Left);
								}
							}
						}
					}
					// A High tick label position then mirrors the chosen side. For example, an
					// unrotated vertical axis whose cross axis neither crosses at Maximum nor is
					// reversed gets Left first, then Right.
					bool labelsHigh = axis.TickLabelPosition == Enums.TickLabelPosition.High;
					if (labelsHigh)
					{
						LabelAlignment alignment = axis.GetLabelAlignment();
						switch (alignment)
						{
						case LabelAlignment.Left:
							axis.SetLabelAlignment(LabelAlignment.Right);
							return;
						case LabelAlignment.Bottom:
							axis.SetLabelAlignment(LabelAlignment.Top);
							return;
						case LabelAlignment.Top:
							axis.SetLabelAlignment(LabelAlignment.Bottom);
							return;
						case LabelAlignment.Right:
							axis.SetLabelAlignment(LabelAlignment.Left);
							return;
						default:
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets the label dock on the same four axes that ApplyAxisOrientation handles, reading
		/// each axis's current alignment.
		/// </summary>
		private static void ApplyAllTickMarks(ChartModel chart)
		{
			AxisLayout.ApplyTickMarkStyle(chart.method_1());
			AxisLayout.ApplyTickMarkStyle(chart.method_2());
			AxisLayout.ApplyTickMarkStyle(chart.method_9());
			AxisLayout.ApplyTickMarkStyle(chart.method_10());
		}

		/// <summary>
		/// Maps label side to a dock. Bottom and Top docks depend only on IsInverted, not on which of the
		/// two sides is set; Left and Right work the same way. The four checks exclude each other,
		/// so at most one sets the dock.
		/// </summary>
		private static void ApplyTickMarkStyle(Axis2 axis)
		{
			// The dock is set only when FeatureFlags.iew(8396) returns false, the opposite sense
			// from ExpandAxisRange and ApplyAxisPosition.
			bool disabled = FeatureFlags.iew(8396);
			if (!disabled)
			{
				bool isBottom = axis.GetLabelAlignment() == LabelAlignment.Bottom;
				if (isBottom)
				{
					bool alternate = axis.IsInverted;
					if (alternate)
					{
						axis.SetLabelDock(LabelDock.Top);
					}
					else
					{
						axis.SetLabelDock(LabelDock.Bottom);
					}
				}
				bool isTop = axis.GetLabelAlignment() == LabelAlignment.Top;
				if (isTop)
				{
					bool alternate = axis.IsInverted;
					if (alternate)
					{
						axis.SetLabelDock(LabelDock.Top);
					}
					else
					{
						axis.SetLabelDock(LabelDock.Bottom);
					}
				}
				// For example, Left with IsInverted false docks Left, and with IsInverted true
				// docks Right.
				bool isLeft = axis.GetLabelAlignment() == LabelAlignment.Left;
				if (isLeft)
				{
					bool alternate = axis.IsInverted;
					if (alternate)
					{
						axis.SetLabelDock(LabelDock.Right);
					}
					else
					{
						axis.SetLabelDock(LabelDock.Left);
					}
				}
				bool isRight = axis.GetLabelAlignment() == LabelAlignment.Right;
				if (isRight)
				{
					bool alternate = axis.IsInverted;
					if (alternate)
					{
						axis.SetLabelDock(LabelDock.Right);
					}
					else
					{
						axis.SetLabelDock(LabelDock.Left);
					}
				}
			}
		}

		/// <summary>
		/// Adds one entry per series, in GetSortedSeries order, to the list from
		/// method_4().iKA8JYyb5(). Each entry's index is the series' position in that order, and
		/// each gets the series Name and source Series.
		/// </summary>
		internal static void CreateLegendEntries(ChartModel chart)
		{
			ArrayList seriesList = chart.method_7().GetSortedSeries();
			ChartItemList legendEntries = chart.method_4().iKA8JYyb5();
			for (int i = 0; i < seriesList.Count; i++)
			{
				ChartSeries series = (ChartSeries)seriesList[i];
				ChartLegendEntry entry = new ChartLegendEntry(chart, chart.ChartDataTable, i);
				entry.fh9ZDJdd9(series.Name);
				entry.cqz(LegendEntrySource.Series);
				entry.method_1(series);
				legendEntries.Mo2NBLa3m(entry);
			}
		}

		/// <summary>
		/// Acts only when FeatureFlags.iew(8400) is true. It adds entries to the method_1 list of
		/// the method_6 host, looking up earlier entries by index in its method_2 list. A series
		/// with no earlier entry gets a new one. A series whose earlier entry is not deleted gets a
		/// new one carrying that entry's Font. A series whose earlier entry is deleted gets none.
		/// </summary>
		internal static void BuildAxisScaleItems(ChartModel chart)
		{
			bool enabled = FeatureFlags.iew(8400);
			if (enabled)
			{
				ArrayList seriesList = chart.method_7().GetSortedSeries();
				LegendEntryHost axisItems = chart.method_6();
				ChartItemList existingItems = axisItems.method_2();
				ChartItemList newItems = axisItems.method_1();
				bool firstOnPrimaryAxis = true;
				for (int i = 0; i < seriesList.Count; i++)
				{
					ChartSeries series = (ChartSeries)seriesList[i];
					// This flag turns false only when the first sorted series plots on the second
					// axis. That alone decides whether primary or secondary trendline entries
					// follow.
					bool firstOnSecondAxis = i == 0 && series.PlotOnSecondAxis;
					if (firstOnSecondAxis)
					{
						firstOnPrimaryAxis = false;
					}
					// Series entries are keyed by GetPlotOrder, not by position in the sorted
					// list.
					int itemIndex = series.GetPlotOrder();
					ChartLegendEntry existingItem = existingItems.cqu(itemIndex);
					bool notFound = existingItem == null;
					if (notFound)
					{
						ChartLegendEntry newItem = new ChartLegendEntry(chart, axisItems, itemIndex);
						newItem.fh9ZDJdd9(series.Name);
						newItem.cqz(LegendEntrySource.Series);
						newItem.method_1(series);
						newItems.Mo2NBLa3m(newItem);
					}
					else
					{
						bool isDeleted = existingItem.IsDeleted;
						if (!isDeleted)
						{
							ChartLegendEntry copiedItem = new ChartLegendEntry(chart, axisItems, itemIndex);
							copiedItem.fh9ZDJdd9(series.Name);
							copiedItem.cqz(LegendEntrySource.Series);
							copiedItem.method_1(series);
							copiedItem.Font = existingItem.Font;
							newItems.Mo2NBLa3m(copiedItem);
						}
					}
				}
				bool usePrimaryValues = firstOnPrimaryAxis;
				if (usePrimaryValues)
				{
					ArrayList extraValues = chart.method_7().GetPrimaryLegendItems();
					// Trendline entries take index seriesList.Count plus GetIndex, so they come
					// after every series index. Their ordered insert starts at the last entry, not
					// the list start. For example, with 3 series and 3 entries, a trendline whose
					// GetIndex is 1 gets index 4 and the search starts at position 2.
					int insertIndex = (newItems.Count > 0) ? (newItems.Count - 1) : 0;
					for (int j = 0; j < extraValues.Count; j++)
					{
						SeriesTrendline extraValue = (SeriesTrendline)extraValues[j];
						int itemIndex = seriesList.Count + extraValue.GetIndex();
						ChartLegendEntry existingItem = existingItems.cqu(itemIndex);
						bool notFound = existingItem == null;
						if (notFound)
						{
							ChartLegendEntry newItem = new ChartLegendEntry(chart, axisItems, itemIndex);
							newItem.fh9ZDJdd9(extraValue.Name);
							newItem.cqz(LegendEntrySource.Trendline);
							// The entry receives extraValue.method_1().GetTemplate() through
							// method_1, where series entries received the series itself, and
							// receives the trendline through method_3.
							newItem.method_1(extraValue.method_1().GetTemplate());
							newItem.method_3(extraValue);
							AxisLayout.InsertByIndex(newItem, newItems, insertIndex);
						}
						else
						{
							bool isDeleted = existingItem.IsDeleted;
							if (!isDeleted)
							{
								ChartLegendEntry copiedItem = new ChartLegendEntry(chart, axisItems, itemIndex);
								copiedItem.fh9ZDJdd9(extraValue.Name);
								copiedItem.cqz(LegendEntrySource.Trendline);
								copiedItem.method_1(extraValue.method_1().GetTemplate());
								copiedItem.method_3(extraValue);
								copiedItem.Font = existingItem.Font;
								AxisLayout.InsertByIndex(copiedItem, newItems, insertIndex);
							}
						}
					}
				}
				else
				{
					// Mirrors the primary branch, using trendlines from GetSecondaryLegendItems
					// with the same index offset and insert start.
					ArrayList secondaryValues = chart.method_7().GetSecondaryLegendItems();
					int secondaryInsertIndex = (newItems.Count > 0) ? (newItems.Count - 1) : 0;
					for (int k = 0; k < secondaryValues.Count; k++)
					{
						SeriesTrendline secondaryValue = (SeriesTrendline)secondaryValues[k];
						int itemIndex = seriesList.Count + secondaryValue.GetIndex();
						ChartLegendEntry secondaryExistingItem = existingItems.cqu(itemIndex);
						bool notFound = secondaryExistingItem == null;
						if (notFound)
						{
							ChartLegendEntry secondaryNewItem = new ChartLegendEntry(chart, axisItems, itemIndex);
							secondaryNewItem.fh9ZDJdd9(secondaryValue.Name);
							secondaryNewItem.cqz(LegendEntrySource.Trendline);
							secondaryNewItem.method_1(secondaryValue.method_1().GetTemplate());
							secondaryNewItem.method_3(secondaryValue);
							AxisLayout.InsertByIndex(secondaryNewItem, newItems, secondaryInsertIndex);
						}
						else
						{
							bool isDeleted = secondaryExistingItem.IsDeleted;
							if (!isDeleted)
							{
								ChartLegendEntry secondaryCopiedItem = new ChartLegendEntry(chart, axisItems, itemIndex);
								secondaryCopiedItem.fh9ZDJdd9(secondaryValue.Name);
								secondaryCopiedItem.cqz(LegendEntrySource.Trendline);
								secondaryCopiedItem.method_1(secondaryValue.method_1().GetTemplate());
								secondaryCopiedItem.method_3(secondaryValue);
								secondaryCopiedItem.Font = secondaryExistingItem.Font;
								AxisLayout.InsertByIndex(secondaryCopiedItem, newItems, secondaryInsertIndex);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Inserts before the first item from startIndex whose GetIndex is larger, and appends if
		/// none is larger. Items before startIndex are never compared.
		/// </summary>
		private static void InsertByIndex(ChartLegendEntry item, ChartItemList items, int startIndex)
		{
			// An empty list takes the item directly, whatever startIndex is.
			bool isEmpty = items.Count == 0;
			if (isEmpty)
			{
				items.Mo2NBLa3m(item);
			}
			else
			{
				bool inserted = false;
				// For example, with indexes 0, 1, 2, 5, start 2 and an item index of 4, position 2
				// holds 2, which is not larger, and position 3 holds 5. The item goes in at
				// position 3. An equal index is not larger, so the item lands after entries that
				// share its index.
				for (int i = startIndex; i < items.Count; i++)
				{
					bool comesAfter = items.wddLJiAJv(i).GetIndex() > item.GetIndex();
					if (comesAfter)
					{
						items.cqw(i, item);
						inserted = true;
						break;
					}
				}
				bool notInserted = !inserted;
				if (notInserted)
				{
					items.Mo2NBLa3m(item);
				}
			}
		}

		/// <summary>
		/// Returns the largest method_10().Count by sorting the counts and taking the last, so
		/// counts 4, 7 and 2 give 7. An empty list gives 0.
		/// </summary>
		internal static int GetMaxPointCount(IList seriesList)
		{
			ArrayList counts = new ArrayList();
			for (int i = 0; i < seriesList.Count; i++)
			{
				counts.Add(((ChartSeries)seriesList[i]).method_10().Count);
			}
			counts.Sort();
			bool isEmpty = counts.Count == 0;
			int result;
			if (isEmpty)
			{
				result = 0;
			}
			else
			{
				result = (int)counts[counts.Count - 1];
			}
			return result;
		}

		/// <summary>
		/// Combines the range of each type group. Leading groups that report no values are skipped,
		/// so the first group that does report values seeds the range. Afterwards, an axis limit
		/// not handled by IsMinAuto or IsMaxAuto replaces the computed value, passed through
		/// EsGO2c6q5 on log axes.
		/// </summary>
		internal static bool GetValueRange(IList seriesList, out double minimum, out double maximum, Axis2 axis)
		{
			// Grouping and merging run only when FeatureFlags.iew(8404) returns false. In every
			// case the manual limits below still apply.
			bool disabled = FeatureFlags.iew(8404);
			minimum = 0.0;
			maximum = 0.0;
			if (!disabled)
			{
				ArrayList groups = AxisLayout.GroupSeriesByType(seriesList);
				// For example, if the first group reports no values, the second gives 2..5 and the
				// third gives -1..3, the first is skipped, the second seeds the range, and the
				// result is -1..5. A later group without values still merges the range
				// CalculateGroupRange left, which starts at 0..0 for every branch.
				int firstValidGroup = 0;
				for (int i = 0; i < groups.Count; i++)
				{
					double groupMinimum;
					double groupMaximum;
					bool hasValues = AxisLayout.CalculateGroupRange((ArrayList)groups[i], out groupMinimum, out groupMaximum, axis);
					bool skipGroup = i == firstValidGroup && !hasValues;
					if (skipGroup)
					{
						firstValidGroup++;
					}
					else
					{
						bool isFirstGroup = i == firstValidGroup;
						if (isFirstGroup)
						{
							minimum = groupMinimum;
							maximum = groupMaximum;
						}
						else
						{
							bool lowerMinimum = groupMinimum < minimum;
							if (lowerMinimum)
							{
								minimum = groupMinimum;
							}
							bool higherMaximum = groupMaximum > maximum;
							if (higherMaximum)
							{
								maximum = groupMaximum;
							}
						}
					}
				}
			}
			bool autoMinimum = !axis.IsMinAuto();
			if (autoMinimum)
			{
				minimum = ((!axis.IsLogarithmic) ? axis.MinValue : AxisMath.EsGO2c6q5(axis.MinValue));
			}
			bool autoMaximum = !axis.IsMaxAuto();
			if (autoMaximum)
			{
				maximum = ((!axis.IsLogarithmic) ? axis.MaxValue : AxisMath.EsGO2c6q5(axis.MaxValue));
			}
			// The returned flag does not depend on the computed range. It comes only from
			// AllSeriesSatisfyFirstCheck on the original list.
			return AxisLayout.AllSeriesSatisfyFirstCheck(seriesList);
		}

		/// <summary>
		/// Splits the list into at most three groups. The first holds series for which BNfuvV6Za
		/// accepts the first series' Type, the second holds those accepted for the first leftover's
		/// Type, and the third holds everything else, with original order kept inside each group.
		/// It needs at least one series, because it reads seriesList[0] first. Empty groups are not
		/// added.
		/// </summary>
		private static ArrayList GroupSeriesByType(IList seriesList)
		{
			ChartSeries first = (ChartSeries)seriesList[0];
			ArrayList groups = new ArrayList();
			ArrayList remaining = new ArrayList();
			ArrayList firstGroup = new ArrayList();
			foreach (ChartSeries series in seriesList)
			{
				bool sameType = series.BNfuvV6Za(new ChartType2[]
				{
					first.Type
				});
				if (sameType)
				{
					firstGroup.Add(series);
				}
				else
				{
					remaining.Add(series);
				}
			}
			bool hasFirstGroup = firstGroup.Count > 0;
			if (hasFirstGroup)
			{
				groups.Add(firstGroup);
			}
			ArrayList secondGroup = new ArrayList();
			bool hasRemaining = remaining.Count > 0;
			if (hasRemaining)
			{
				first = (ChartSeries)remaining[0];
				ArrayList candidates = new ArrayList();
				candidates.AddRange(remaining);
				remaining.Clear();
				foreach (ChartSeries candidate in candidates)
				{
					bool sameType = candidate.BNfuvV6Za(new ChartType2[]
					{
						first.Type
					});
					if (sameType)
					{
						secondGroup.Add(candidate);
					}
					else
					{
						remaining.Add(candidate);
					}
				}
			}
			bool hasSecondGroup = secondGroup.Count > 0;
			if (hasSecondGroup)
			{
				groups.Add(secondGroup);
			}
			bool hasRest = remaining.Count > 0;
			if (hasRest)
			{
				groups.Add(remaining);
			}
			return groups;
		}

		/// <summary>
		/// Sorts the group in place with SeriesOrderComparer and chooses a method by its first
		/// series. method_30 gives a stacked range, method_32 a percent range, and otherwise the
		/// plain minimum and maximum of the Y values. When FeatureFlags.iew(8408) is true, it
		/// returns 0..0 and reports values. It needs a non-empty group, because it reads group[0].
		/// </summary>
		private static bool CalculateGroupRange(ArrayList group, out double minimum, out double maximum, Axis2 axis)
		{
			bool disabled = FeatureFlags.iew(8408);
			bool result;
			if (disabled)
			{
				minimum = 0.0;
				maximum = 0.0;
				result = true;
			}
			else
			{
				bool hasValues = false;
				SeriesOrderComparer comparer = new SeriesOrderComparer();
				group.Sort(comparer);
				minimum = 0.0;
				maximum = 0.0;
				ChartSeries first = (ChartSeries)group[0];
				// Stacked groups always report values, even with no points. Within each index, the
				// first series for which method_30 is false ends the summing, so later series in
				// the sorted group are not added.
				bool isStackedGroup = first.method_30();
				if (isStackedGroup)
				{
					hasValues = true;
					// Every partial running sum across the series counts toward the range. For
					// example, values 5, -8 and 2 at the first index give sums 5, -3 and -1, so
					// the range is -3..5.
					bool sumAll = first.IsStackedRunningTotal();
					if (sumAll)
					{
						int pointCount = AxisLayout.GetMaxPointCount(group);
						for (int i = 0; i < pointCount; i++)
						{
							double sum = 0.0;
							for (int j = 0; j < group.Count; j++)
							{
								ChartSeries series = (ChartSeries)group[j];
								bool notStacked = !series.method_30();
								if (notStacked)
								{
									break;
								}
								DataPoint point = series.method_10().crj(i);
								bool hasPoint = point != null;
								if (hasPoint)
								{
									double item = axis.IsLogarithmic ? point.method_8() : point.YValue;
									// Area3DStacked adds absolute values, so its running sums
									// never fall.
									bool useAbsolute = first.Type == ChartType2.Area3DStacked;
									if (useAbsolute)
									{
										item = Math.Abs(item);
									}
									sum += item;
									bool isFirstValue = j == 0 && i == 0;
									if (isFirstValue)
									{
										minimum = (maximum = sum);
									}
									else
									{
										bool lowerMinimum = sum < minimum;
										if (lowerMinimum)
										{
											minimum = sum;
										}
										bool higherMaximum = sum > maximum;
										if (higherMaximum)
										{
											maximum = sum;
										}
									}
								}
							}
						}
					}
					else
					{
						// Here positive and negative values stack apart: at each index, the
						// positive sum can raise the maximum and the negative sum can lower the
						// minimum. The mode from GetStackingMode lets the first series' values set
						// the minimum when all data are positive (1) or the maximum when all are
						// negative (2). For example, first-series values 4 and 6 with stack tops
						// 10 and 9 give 4..10. Mixed signs keep 0 inside the range.
						int stackingMode = AxisLayout.GetStackingMode(group, axis);
						int pointCount = AxisLayout.GetMaxPointCount(group);
						for (int k = 0; k < pointCount; k++)
						{
							double positiveSum = 0.0;
							double negativeSum = 0.0;
							bool hasNegative = false;
							bool hasPositive = false;
							for (int l = 0; l < group.Count; l++)
							{
								ChartSeries series = (ChartSeries)group[l];
								bool notStacked = !series.method_30();
								if (notStacked)
								{
									break;
								}
								DataPoint point = series.method_10().crj(k);
								bool hasPoint = point != null;
								if (hasPoint)
								{
									double item = axis.IsLogarithmic ? point.method_8() : point.YValue;
									bool isFirstValue = l == 0 && k == 0;
									if (isFirstValue)
									{
										bool allPositive = stackingMode == 1;
										if (allPositive)
										{
											minimum = item;
										}
										else
										{
											bool allNegative = stackingMode == 2;
											if (allNegative)
											{
												maximum = item;
											}
										}
									}
									else
									{
										bool isFirstSeries = l == 0;
										if (isFirstSeries)
										{
											bool lowerMinimum = stackingMode == 1 && item < minimum;
											if (lowerMinimum)
											{
												minimum = item;
											}
											else
											{
												bool higherMaximum = stackingMode == 2 && item > maximum;
												if (higherMaximum)
												{
													maximum = item;
												}
											}
										}
									}
									bool isNegative = item < 0.0;
									if (isNegative)
									{
										hasNegative = true;
										negativeSum += item;
									}
									bool isPositive = item > 0.0;
									if (isPositive)
									{
										hasPositive = true;
										positiveSum += item;
									}
								}
							}
							bool lowerNegativeSum = hasNegative && negativeSum < minimum;
							if (lowerNegativeSum)
							{
								minimum = negativeSum;
							}
							bool higherPositiveSum = hasPositive && positiveSum > maximum;
							if (higherPositiveSum)
							{
								maximum = positiveSum;
							}
						}
					}
					// On a logarithmic axis, the sums above were built from method_8 values, and
					// both ends are passed through EsGO2c6q5.
					bool isLogarithmic = axis.IsLogarithmic;
					if (isLogarithmic)
					{
						maximum = AxisMath.EsGO2c6q5(maximum);
						minimum = AxisMath.EsGO2c6q5(minimum);
					}
				}
				else
				{
					// Percent groups always report values. Their ends start at 0..0 and are whole
					// percents, truncated toward zero by the int cast.
					bool isPercentGroup = first.method_32();
					if (isPercentGroup)
					{
						hasValues = true;
						// With method_33 true, each index's lowest and highest running sum, both
						// starting at 0, are taken as a percent of the absolute total. For
						// example, 30, -50 and 20 give sums 30, -20 and 0 with a total of 100, so
						// the percents are -20 and 30.
						bool runningPercent = first.method_33();
						if (runningPercent)
						{
							int pointCount = AxisLayout.GetMaxPointCount(group);
							for (int m = 0; m < pointCount; m++)
							{
								double runningSum = 0.0;
								double absoluteSum = 0.0;
								double lowestSum = 0.0;
								double highestSum = 0.0;
								for (int n = 0; n < group.Count; n++)
								{
									ChartSeries series = (ChartSeries)group[n];
									bool notPercent = !series.method_32();
									if (notPercent)
									{
										break;
									}
									DataPoint point = series.method_10().crj(m);
									bool hasPoint = point != null;
									if (hasPoint)
									{
										double item = point.YValue;
										bool useAbsolute = first.Type == ChartType2.Area3D100PercentStacked;
										if (useAbsolute)
										{
											item = Math.Abs(item);
										}
										runningSum += item;
										absoluteSum += Math.Abs(item);
										bool lowerSum = runningSum < lowestSum;
										if (lowerSum)
										{
											lowestSum = runningSum;
										}
										bool higherSum = runningSum > highestSum;
										if (higherSum)
										{
											highestSum = runningSum;
										}
									}
								}
								// An index whose absolute total is 0 is skipped, so no division by
								// zero takes place.
								bool hasTotal = absoluteSum != 0.0;
								if (hasTotal)
								{
									int percent = (int)(100.0 * lowestSum / absoluteSum);
									bool lowerMinimum = percent < minimum;
									if (lowerMinimum)
									{
										minimum = percent;
									}
									percent = (int)(100.0 * highestSum / absoluteSum);
									bool higherMaximum = percent > maximum;
									if (higherMaximum)
									{
										maximum = percent;
									}
								}
							}
						}
						else
						{
							// Otherwise, negatives and positives are summed apart, each as a
							// percent of the absolute total. For example, 30, -50 and 20 give -50
							// and 50.
							int pointCount = AxisLayout.GetMaxPointCount(group);
							for (int p = 0; p < pointCount; p++)
							{
								double absoluteSum = 0.0;
								double positiveSum = 0.0;
								double negativeSum = 0.0;
								for (int q = 0; q < group.Count; q++)
								{
									ChartSeries series = (ChartSeries)group[q];
									bool notPercent = !series.method_32();
									if (notPercent)
									{
										break;
									}
									DataPoint point = series.method_10().crj(p);
									bool hasPoint = point != null;
									if (hasPoint)
									{
										double yValue = point.YValue;
										absoluteSum += Math.Abs(yValue);
										bool isNegative = yValue < 0.0;
										if (isNegative)
										{
											negativeSum += yValue;
										}
										bool isPositive = yValue > 0.0;
										if (isPositive)
										{
											positiveSum += yValue;
										}
									}
								}
								bool hasTotal = absoluteSum != 0.0;
								if (hasTotal)
								{
									bool lowerMinimum = (int)(100.0 * negativeSum / absoluteSum) < minimum;
									if (lowerMinimum)
									{
										minimum = (int)(100.0 * negativeSum / absoluteSum);
									}
									bool higherMaximum = (int)(100.0 * positiveSum / absoluteSum) > maximum;
									if (higherMaximum)
									{
										maximum = (int)(100.0 * positiveSum / absoluteSum);
									}
								}
							}
						}
					}
					else
					{
						// The first counted value seeds both ends, so unlike the stacked and
						// percent ranges this one need not include 0. For example, 3, 8 and 5 give
						// 3..8. Every point of every series in the group is read.
						bool isFirstValue = true;
						for (int s = 0; s < group.Count; s++)
						{
							ChartSeries series = (ChartSeries)group[s];
							DataPointCollection points = series.method_10();
							for (int t = 0; t < points.Count; t++)
							{
								// Points for which IsEmpty returns true are skipped. A null
								// point counts as 0. Hidden points (IsHidden) mark the group as
								// having values but do not move the range.
								bool included = points[t] == null || !points[t].IsEmpty();
								if (included)
								{
									bool isEmptyPoint = points[t] != null && points[t].IsHidden();
									if (!isEmptyPoint)
									{
										double value = (points[t] == null) ? 0.0 : points[t].YValue;
										bool takeFirst = isFirstValue;
										if (takeFirst)
										{
											minimum = (maximum = value);
											hasValues = true;
											isFirstValue = false;
										}
										else
										{
											bool lowerMinimum = value < minimum;
											if (lowerMinimum)
											{
												minimum = value;
											}
											bool higherMaximum = value > maximum;
											if (higherMaximum)
											{
												maximum = value;
											}
										}
									}
									else
									{
										hasValues = true;
									}
								}
							}
						}
					}
				}
				result = hasValues;
			}
			return result;
		}

		/// <summary>
		/// Scans every point of every series, using method_8 on logarithmic axes and YValue
		/// otherwise. It returns 1 when some value is positive and none negative, 2 when some are
		/// negative and none positive, and 3 otherwise, including when all values are 0 or missing.
		/// It returns 0 when FeatureFlags.iew(8412) is true, which lets neither seeding case in
		/// CalculateGroupRange apply.
		/// </summary>
		internal static int GetStackingMode(ArrayList group, Axis2 axis)
		{
			bool disabled = FeatureFlags.iew(8412);
			int result;
			if (disabled)
			{
				result = 0;
			}
			else
			{
				bool hasPositive = false;
				bool hasNegative = false;
				for (int i = 0; i < group.Count; i++)
				{
					DataPointCollection points = ((ChartSeries)group[i]).method_10();
					for (int j = 0; j < points.Count; j++)
					{
						DataPoint point = points.crj(j);
						bool isMissing = point == null;
						if (!isMissing)
						{
							double value = axis.IsLogarithmic ? point.method_8() : point.YValue;
							bool isPositive = value > 0.0;
							if (isPositive)
							{
								hasPositive = true;
							}
							else
							{
								bool isNegative = value < 0.0;
								if (isNegative)
								{
									hasNegative = true;
								}
							}
						}
					}
				}
				bool onlyPositive = hasPositive && !hasNegative;
				if (onlyPositive)
				{
					result = 1;
				}
				else
				{
					bool noPositive = !hasPositive;
					if (noPositive)
					{
						bool onlyNegative = hasNegative;
						if (onlyNegative)
						{
							return 2;
						}
					}
					result = 3;
				}
			}
			return result;
		}
	}
}
