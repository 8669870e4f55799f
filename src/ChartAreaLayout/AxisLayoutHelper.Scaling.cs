namespace ChartAreaLayout
{
	internal partial struct AxisLayoutHelper
	{
		private static bool GetSeriesExtents(System.Collections.ArrayList seriesList, out double min, out double max)
		{
			bool hasData = false;
			SeriesPlotOrdering.SeriesOrderComparer comparer = new SeriesPlotOrdering.SeriesOrderComparer();
			// The sort reorders the caller's list in place, and every branch below reads
			// seriesList[0], so the list must hold at least one series.
			seriesList.Sort(comparer);
			min = 0.0;
			max = 0.0;
			K4Ld4pbvwoO4Bpf2Sna.ChartSeries first = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)seriesList[0];
			// The first series after sorting picks the mode for the whole group. Each inner loop
			// stops at the first series that does not share that mode.
			if (first.IsStacked())
			{
				if (first.IsStackedRunningTotal())
				{
					// The range covers the running total at each step of the column, not just the
					// final sum. For column values 5, -8, 4 the totals are 5, -3, 1, so the range
					// is -3 to 5.
					int pointCount = GetMaxPointCount(seriesList);
					bool isFirst = true;
					for (int index = 0; index < pointCount; index++)
					{
						double total = 0.0;
						for (int s = 0; s < seriesList.Count; s++)
						{
							K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)seriesList[s];
							if (!series.IsStacked())
							{
								break;
							}
							ChartDataPoints.DataPoint point = series.GetPoints().GetPointAt(index);
							if (point != null && !point.IsEmpty())
							{
								double value = point.YValue;
								total += value;
								if (isFirst)
								{
									isFirst = false;
									hasData = true;
									min = total;
									max = total;
								}
								else
								{
									if (total < min)
									{
										min = total;
									}
									if (total > max)
									{
										max = total;
									}
								}
							}
						}
					}
				}
				else
				{
					// The sign class decides which bound the first value in a column may set. 1
					// means all values are positive, so the bottom sits at the smallest first
					// value rather than at 0. 2 means all values are negative and does the same
					// for the top. 3 means mixed signs, so both bounds start at 0.
					int sign = ClassifySeriesSign(seriesList);
					int pointCount = GetMaxPointCount(seriesList);
					bool isFirst = true;
					for (int index = 0; index < pointCount; index++)
					{
						double positiveSum = 0.0;
						double negativeSum = 0.0;
						bool hasPositive = false;
						bool hasNegative = false;
						bool firstInColumn = true;
						for (int s = 0; s < seriesList.Count; s++)
						{
							K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)seriesList[s];
							if (!series.IsStacked())
							{
								break;
							}
							ChartDataPoints.DataPoint point = series.GetPoints().GetPointAt(index);
							if (point != null && !point.IsEmpty())
							{
								double value = point.YValue;
								if (isFirst)
								{
									isFirst = false;
									firstInColumn = false;
									hasData = true;
									if (sign == 1)
									{
										min = value;
									}
									else
									{
										if (sign == 2)
										{
											max = value;
										}
									}
								}
								else
								{
									if (firstInColumn)
									{
										firstInColumn = false;
										if (sign == 1 && value < min)
										{
											min = value;
										}
										else
										{
											if (sign == 2 && value > max)
											{
												max = value;
											}
										}
									}
								}
								if (value < 0.0)
								{
									hasNegative = true;
									negativeSum += value;
								}
								if (value > 0.0)
								{
									hasPositive = true;
									positiveSum += value;
								}
							}
						}
						// Negative values stack downward and positive values stack upward. Each
						// column is therefore bounded by its negative sum and its positive sum
						// separately.
						if (hasNegative && negativeSum < min)
						{
							min = negativeSum;
						}
						if (hasPositive && positiveSum > max)
						{
							max = positiveSum;
						}
					}
				}
			}
			else if (first.IsPercentStacked())
			{
				// Percent ranges start at 0,0 and only ever widen, so zero is always inside the
				// range. hasData is true even when every column total is zero.
				hasData = true;
				if (first.IsPercentRunningTotal())
				{
					int pointCount = GetMaxPointCount(seriesList);
					for (int index = 0; index < pointCount; index++)
					{
						double running = 0.0;
						double absoluteTotal = 0.0;
						// lowest and highest start at 0, so a column whose running total never
						// leaves one side of zero still reaches zero.
						double lowest = 0.0;
						double highest = 0.0;
						for (int s = 0; s < seriesList.Count; s++)
						{
							K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)seriesList[s];
							if (!series.IsPercentStacked())
							{
								break;
							}
							ChartDataPoints.DataPoint point = series.GetPoints().GetPointAt(index);
							if (point != null)
							{
								double value = point.YValue;
								running += value;
								absoluteTotal += System.Math.Abs(value);
								if (running < lowest)
								{
									lowest = running;
								}
								if (running > highest)
								{
									highest = running;
								}
							}
						}
						// A column whose values are all zero or null is skipped to avoid dividing
						// by zero.
						if (absoluteTotal != 0.0)
						{
							// The int cast truncates toward zero. For values 30, -10, 20 the
							// running totals are 30, 20, 40 and the absolute total is 60, so the
							// max becomes (int)66.7 = 66 and the min stays 0.
							int percent = (int)(100.0 * lowest / absoluteTotal);
							if (percent < min)
							{
								min = percent;
							}
							percent = (int)(100.0 * highest / absoluteTotal);
							if (percent > max)
							{
								max = percent;
							}
						}
					}
				}
				else
				{
					int pointCount = GetMaxPointCount(seriesList);
					for (int index = 0; index < pointCount; index++)
					{
						double absoluteTotal = 0.0;
						double positiveSum = 0.0;
						double negativeSum = 0.0;
						for (int s = 0; s < seriesList.Count; s++)
						{
							K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)seriesList[s];
							if (!series.IsPercentStacked())
							{
								break;
							}
							ChartDataPoints.DataPoint point = series.GetPoints().GetPointAt(index);
							if (point != null)
							{
								double value = point.YValue;
								absoluteTotal += System.Math.Abs(value);
								if (value < 0.0)
								{
									negativeSum += value;
								}
								if (value > 0.0)
								{
									positiveSum += value;
								}
							}
						}
						if (absoluteTotal != 0.0)
						{
							// For values 30, -10, 20 this gives (int)(-1000/60) = -16 for the min
							// and (int)(5000/60) = 83 for the max.
							if ((int)(100.0 * negativeSum / absoluteTotal) < min)
							{
								min = (int)(100.0 * negativeSum / absoluteTotal);
							}
							if ((int)(100.0 * positiveSum / absoluteTotal) > max)
							{
								max = (int)(100.0 * positiveSum / absoluteTotal);
							}
						}
					}
				}
			}
			else
			{
				bool isFirst = true;
				for (int s = 0; s < seriesList.Count; s++)
				{
					SeriesDataPoints.DataPointCollection points = ((K4Ld4pbvwoO4Bpf2Sna.ChartSeries)seriesList[s]).GetPoints();
					for (int index = 0; index < points.Count; index++)
					{
						// Empty points are skipped. A null point is not skipped and counts as 0
						// below.
						if (points[index] != null && points[index].IsEmpty())
						{
							continue;
						}
						if (points[index] != null && points[index].IsExcluded())
						{
							// An excluded point counts as data for the return value but never
							// widens the range.
							hasData = true;
							continue;
						}
						double value = ((points[index] == null) ? (0.0) : (points[index].YValue));
						if (isFirst)
						{
							min = value;
							max = value;
							hasData = true;
							isFirst = false;
						}
						else
						{
							if (value < min)
							{
								min = value;
							}
							if (value > max)
							{
								max = value;
							}
						}
					}
				}
			}
			return hasData;
		}
		/// <summary>
		/// Returns 1 if all values are positive, 2 if all are negative, and 3 if signs are mixed.
		/// Zero values and null points are ignored, so an all-zero or empty list returns 3.
		/// </summary>
		internal static int ClassifySeriesSign(System.Collections.ArrayList seriesList)
		{
			bool hasPositive = false;
			bool hasNegative = false;
			for (int s = 0; s < seriesList.Count; s++)
			{
				SeriesDataPoints.DataPointCollection points = ((K4Ld4pbvwoO4Bpf2Sna.ChartSeries)seriesList[s]).GetPoints();
				for (int index = 0; index < points.Count; index++)
				{
					if (points[index] == null)
					{
						continue;
					}
					double value = points[index].YValue;
					if (value > 0.0)
					{
						hasPositive = true;
					}
					else if (value < 0.0)
					{
						hasNegative = true;
					}
				}
			}
			if (hasPositive && !hasNegative)
			{
				return 1;
			}
			if (!hasPositive)
			{
				if (hasNegative)
				{
					return 2;
				}
			}
			return 3;
		}
		/// <summary>
		/// This measures X values, not Y. Min and max start at the int range limits, so with no
		/// series min stays above max.
		/// </summary>
		private static bool GetStackedRange(System.Collections.IList seriesList, out double min, out double max, ChartAxisModel.Axis2 axis)
		{
			min = 2.147483647E+09;
			max = -2.147483648E+09;
			for (int s = 0; s < seriesList.Count; s++)
			{
				K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)seriesList[s];
				SeriesDataPoints.DataPointCollection points = series.GetPoints();
				double seriesMin = 2.147483647E+09;
				double seriesMax = -2.147483648E+09;
				bool isFirst = true;
				for (int index = 0; index < points.Count; index++)
				{
					if (points[index] == null || points[index].IsXValueEmpty())
					{
						continue;
					}
					double value = points[index].XValue;
					if (isFirst)
					{
						seriesMin = value;
						seriesMax = value;
						isFirst = false;
					}
					if (value < seriesMin)
					{
						seriesMin = value;
					}
					if (value > seriesMax)
					{
						seriesMax = value;
					}
				}
				// A series with no usable X values counts as 0..0 and pulls the range toward zero.
				if (isFirst)
				{
					seriesMin = 0.0;
					seriesMax = 0.0;
				}
				double forward = 0.0;
				double backward = 0.0;
				// Only visible trend lines count. Their largest forward and backward projections
				// widen the series range past its last and first X values. Both start at 0, so the
				// range never shrinks here.
				for (int t = 0; t < series.GetTrendLines().Count; t++)
				{
					SeriesTrendlines.SeriesTrendline trendLine = series.GetTrendLines().GetItem(t);
					if (!trendLine.GetLine().IsVisible())
					{
						continue;
					}
					if (trendLine.Forward > forward)
					{
						forward = trendLine.Forward;
					}
					if (trendLine.Backward > backward)
					{
						backward = trendLine.Backward;
					}
				}
				seriesMin -= backward;
				seriesMax += forward;
				if (seriesMin < min)
				{
					min = seriesMin;
				}
				if (seriesMax > max)
				{
					max = seriesMax;
				}
			}
			// A fixed axis bound replaces the computed one. On a logarithmic axis it is first
			// converted into log space so that it matches the data scale.
			if (!axis.IsAutoMin())
			{
				min = ((axis.IsLogarithmic) ? (axis.ToLogValue(axis.MinValue)) : (axis.MinValue));
			}
			if (!axis.IsAutoMax())
			{
				max = ((axis.IsLogarithmic) ? (axis.ToLogValue(axis.MaxValue)) : (axis.MaxValue));
			}
			return AreAllSeriesNumeric(seriesList);
		}
		/// <summary>
		/// Returns true only when both lists are non-empty, both first series belong to the same
		/// family (bar/Gantt, column or radar), and at most one of the two axes is visible.
		/// </summary>
		private static bool AreSeriesCompatible(ChartRenderModels.ChartModel area, System.Collections.IList primarySeries, System.Collections.IList secondarySeries)
		{
			if (secondarySeries.Count <= 0 || primarySeries.Count <= 0)
			{
				return false;
			}
			ChartAxisModel.Axis2 primaryAxis = area.GetPrimaryAxis();
			ChartAxisModel.Axis2 secondaryAxis = area.GetSecondaryAxis();
			K4Ld4pbvwoO4Bpf2Sna.ChartSeries first = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)primarySeries[0];
			K4Ld4pbvwoO4Bpf2Sna.ChartSeries second = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)secondarySeries[0];
			ChartEnums.ChartType2 firstType = first.GetChartType();
			ChartEnums.ChartType2 secondType = second.GetChartType();
			if (firstType == ChartEnums.ChartType2.Bar || firstType == ChartEnums.ChartType2.StackedBar || firstType == ChartEnums.ChartType2.PercentStackedBar || firstType == ChartEnums.ChartType2.Gantt)
			{
				if (secondType != ChartEnums.ChartType2.Bar && secondType != ChartEnums.ChartType2.StackedBar && secondType != ChartEnums.ChartType2.PercentStackedBar && secondType != ChartEnums.ChartType2.Gantt)
				{
					return false;
				}
			}
			else if (firstType == ChartEnums.ChartType2.Column || firstType == ChartEnums.ChartType2.StackedColumn || firstType == ChartEnums.ChartType2.PercentStackedColumn)
			{
				if (secondType != ChartEnums.ChartType2.Column && secondType != ChartEnums.ChartType2.StackedColumn && secondType != ChartEnums.ChartType2.PercentStackedColumn)
				{
					return false;
				}
			}
			else if (firstType == ChartEnums.ChartType2.Radar)
			{
				if (secondType != ChartEnums.ChartType2.Radar)
				{
					return false;
				}
			}
			else
			{
				return false;
			}
			if (primaryAxis.IsVisible && secondaryAxis.IsVisible)
			{
				return false;
			}
			return true;
		}
		private static ChartAxisModel.Axis2 SelectPrimaryAxis(ChartRenderModels.ChartModel area)
		{
			ChartAxisModel.Axis2 primaryAxis = area.GetPrimaryAxis();
			ChartAxisModel.Axis2 secondaryAxis = area.GetSecondaryAxis();
			// When only the secondary axis is shown, the two roles are swapped so that the visible
			// axis is treated as primary. SelectSecondaryAxis mirrors this rule.
			if (!primaryAxis.IsVisible && secondaryAxis.IsVisible)
			{
				return secondaryAxis;
			}
			return primaryAxis;
		}
		private static ChartAxisModel.Axis2 SelectSecondaryAxis(ChartRenderModels.ChartModel area)
		{
			ChartAxisModel.Axis2 primaryAxis = area.GetPrimaryAxis();
			ChartAxisModel.Axis2 secondaryAxis = area.GetSecondaryAxis();
			if (!primaryAxis.IsVisible && secondaryAxis.IsVisible)
			{
				return primaryAxis;
			}
			return secondaryAxis;
		}
		internal static bool GetCombinedRange(System.Collections.IList primarySeries, System.Collections.IList secondarySeries, out double min, out double max, ChartAxisModel.Axis2 axis)
		{
			double primaryMin;
			double primaryMax;
			double secondaryMin;
			double secondaryMax;
			GetSeriesListRange(primarySeries, out primaryMin, out primaryMax);
			GetSeriesListRange(secondarySeries, out secondaryMin, out secondaryMax);
			// The combined range is the union of both lists' ranges before any fixed bounds are
			// applied.
			min = ((primaryMin < secondaryMin) ? (primaryMin) : (secondaryMin));
			max = ((primaryMax < secondaryMax) ? (secondaryMax) : (primaryMax));
			if (!axis.IsAutoMin())
			{
				min = ((axis.IsLogarithmic) ? (axis.ToLogValue(axis.MinValue)) : (axis.MinValue));
			}
			if (!axis.IsAutoMax())
			{
				max = ((axis.IsLogarithmic) ? (axis.ToLogValue(axis.MaxValue)) : (axis.MaxValue));
			}
			// Both lists must be valid. Each list is checked in full rather than stopping at the
			// first invalid series.
			if (AreAllSeriesValid(primarySeries))
			{
				return AreAllSeriesValid(secondarySeries);
			}
			return false;
		}
		internal static void GetSeriesListRange(System.Collections.IList seriesList, out double min, out double max)
		{
			// Each chart-type group is measured on its own, because stacking applies only within a
			// group. An empty list yields 0,0.
			System.Collections.IList groups = GroupSeriesByType(seriesList);
			min = 0.0;
			max = 0.0;
			for (int g = 0; g < groups.Count; g++)
			{
				double groupMin;
				double groupMax;
				// The hasData result is ignored here, so a group without data still contributes
				// its 0,0 extents.
				GetSeriesExtents((System.Collections.ArrayList)groups[g], out groupMin, out groupMax);
				if (g == 0)
				{
					min = groupMin;
					max = groupMax;
				}
				else
				{
					if (groupMin < min)
					{
						min = groupMin;
					}
					if (groupMax > max)
					{
						max = groupMax;
					}
				}
			}
		}
		private static void CopyAxisScale(ChartAxisModel.Axis2 target, ChartAxisModel.Axis2 source)
		{
			target.ScaleFlags = source.ScaleFlags;
			target.MaxValue = source.MaxValue;
			target.MinValue = source.MinValue;
			target.MajorUnitScale = source.MajorUnitScale;
			target.MajorUnit = source.MajorUnit;
			target.MinorUnitScale = source.MinorUnitScale;
			target.MinorUnit = source.MinorUnit;
		}
		/// <summary>
		/// This stores the current scale in the Saved fields so it can be restored after automatic
		/// scaling changes it.
		/// </summary>
		private static void SaveAxisScale(ChartAxisModel.Axis2 axis)
		{
			axis.SavedScaleFlags = axis.ScaleFlags;
			axis.SavedMaxValue = axis.MaxValue;
			axis.SavedMinValue = axis.MinValue;
			axis.SavedMajorUnit = axis.MajorUnit;
			axis.SavedMinorUnit = axis.MinorUnit;
		}
		private static bool AreAllSeriesValid(System.Collections.IList seriesList)
		{
			// An empty list counts as valid.
			bool result = true;
			foreach (K4Ld4pbvwoO4Bpf2Sna.ChartSeries series in seriesList)
			{
				if (!series.IsValid())
				{
					result = false;
				}
			}
			return result;
		}
		private static bool AreAllSeriesNumeric(System.Collections.IList seriesList)
		{
			// An empty list counts as numeric. All series must have numeric X values for the X
			// range to be used as measured.
			bool result = true;
			foreach (K4Ld4pbvwoO4Bpf2Sna.ChartSeries series in seriesList)
			{
				if (!series.HasNumericXValues())
				{
					result = false;
				}
			}
			return result;
		}
		internal static void ApplyAxisScale(RenderTargets.RenderContext context, ChartAxisModel.Axis2 axis, double max, double min, bool allowHeadroom, System.Collections.ArrayList ticks, ChartEnums.ChartType2 chartType, System.Drawing.Rectangle bounds, bool isHorizontal, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series)
		{
			// The same scaling as the layout's own copy of it.
			ChartLayout.AxisLayout.LayoutAxis(context, axis, max, min, allowHeadroom, ticks, chartType, bounds, isHorizontal, series);
		}
	}
}
