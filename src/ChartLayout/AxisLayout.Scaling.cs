/*
 * Computes value ranges and tick layouts for chart axes. The range helpers fold the X values of
 * series, widened by trendline Forward/Backward extents, or per-type groups of series into a min
 * and max, and then let a manual axis bound replace either end. LayoutAxis turns a range into axis
 * bounds, units and a tick list ordered from highest to lowest. CalculateAxisScale picks the
 * interval, the outer bounds and a cross mode, GenerateTickMarks fills the list from them, and
 * MeasureLabelsLength checks the label length while the automatic interval is widened. Logarithmic
 * axes go to LayoutLogarithmicAxis instead, and many methods first consult FeatureFlags.iew with
 * their own number, returning early or with defaults depending on it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Globalization;
using ChartLayout;
using RenderTargets;
using mnuX5qtiU3hsUsdCJG8;
using ChartEnums;
using AxisRendering;
using AxisLayoutMath;
using SeriesDataPoints;
using K4Ld4pbvwoO4Bpf2Sna;
using TextMeasurement;
using TextAlignments;
using ChartRenderModels;
using SeriesTrendlines;
using YK30tDkiKuk6xm1ypoE;
using ChartDataPoints;
using JobadWmNVINvBga61Lr;
using Resources2;
using Enums;
using ChartAxisModel;
using AxisLabelStyles;
using ChartLabelFormatting;
namespace ChartLayout
{
	internal partial class AxisLayout
	{
		/// <summary>
		/// Scans every series' data points, skipping null points and points whose X is missing, and
		/// returns the overall smallest and largest X through minv/maxv. A series with no usable X
		/// contributes 0..0. Each series is widened by the largest Backward and Forward of its
		/// trendlines whose method_0().BNfuvV6Za() is true. Negative extents are ignored because
		/// both start at 0. Example: X values 2, 5 and 9 with Backward 1 and Forward 3 give 1..12.
		/// An empty list leaves 2147483647 and -2147483648 unless the axis has manual bounds.
		/// </summary>
		internal static bool ComputeSeriesRange(IList series, out double minv, out double maxv, Axis2 scalex)
		{
			if (FeatureFlags.iew(8416))
			{
				minv = 0.0;
				maxv = 0.0;
				return false;
			}
			minv = 2.147483647E+09;
			maxv = -2147483648.0;
			for (int seriesIndex = 0; seriesIndex < series.Count; seriesIndex++)
			{
				ChartSeries currentSeries = (ChartSeries)series[seriesIndex];
				DataPointCollection points = currentSeries.method_10();
				double seriesMin = 2.147483647E+09;
				double seriesMax = -2147483648.0;
				bool first = true;
				for (int i = 0; i < points.Count; i++)
				{
					if (points[i] != null && !points[i].IsXValueMissing())
					{
						double xValue = points[i].XValue;
						if (first)
						{
							seriesMin = xValue;
							seriesMax = xValue;
							first = false;
						}
						if (xValue < seriesMin)
						{
							seriesMin = xValue;
						}
						if (xValue > seriesMax)
						{
							seriesMax = xValue;
						}
					}
				}
				if (first)
				{
					seriesMin = 0.0;
					seriesMax = 0.0;
				}
				double forward = 0.0;
				double backward = 0.0;
				for (int j = 0; j < currentSeries.method_11().Count; j++)
				{
					SeriesTrendline errorBar = currentSeries.method_11().XQrNkJRlr(j);
					if (errorBar.method_0().BNfuvV6Za())
					{
						if (errorBar.Forward > forward)
						{
							forward = errorBar.Forward;
						}
						if (errorBar.Backward > backward)
						{
							backward = errorBar.Backward;
						}
					}
				}
				seriesMin -= backward;
				seriesMax += forward;
				if (seriesMin < minv)
				{
					minv = seriesMin;
				}
				if (seriesMax > maxv)
				{
					maxv = seriesMax;
				}
			}
			// A manual bound replaces the data result outright; on a logarithmic axis it is first
			// passed through AxisMath.EsGO2c6q5.
			if (!scalex.IsMinAuto())
			{
				minv = (scalex.IsLogarithmic ? AxisMath.EsGO2c6q5(scalex.MinValue) : scalex.MinValue);
			}
			if (!scalex.IsMaxAuto())
			{
				maxv = (scalex.IsLogarithmic ? AxisMath.EsGO2c6q5(scalex.MaxValue) : scalex.MaxValue);
			}
			// The returned flag does not depend on the range: it is true only when every series
			// passes method_19, and also for an empty list.
			return AllSeriesSatisfySecondCheck(series);
		}

		/// <summary>
		/// Uses only the first series of each list. Both chart types must fall in the same family
		/// (Bar/Curve/Column/Line, Point/Scatter/Bubble, or both StackedColumn100), and the axes
		/// from method_9 and method_10 must not both be visible. Empty lists, or any type outside
		/// these families, give false.
		/// </summary>
		private static bool IsCompatibleAxisPair(ChartModel chartarea, IList allyseries, IList allxseries)
		{
			if (FeatureFlags.iew(8420))
			{
				return false;
			}
			if (allxseries.Count <= 0 || allyseries.Count <= 0)
			{
				return false;
			}
			Axis2 firstAxis = chartarea.method_9();
			Axis2 secondAxis = chartarea.method_10();
			ChartSeries ySeries = (ChartSeries)allyseries[0];
			ChartSeries xSeries = (ChartSeries)allxseries[0];
			ChartType2 yType = ySeries.method_22();
			ChartType2 xType = xSeries.method_22();
			if (yType == ChartType2.Bar || yType == ChartType2.Curve || yType == ChartType2.Column || yType == ChartType2.Line)
			{
				if (xType != ChartType2.Bar && xType != ChartType2.Curve && xType != ChartType2.Column && xType != ChartType2.Line)
				{
					return false;
				}
			}
			else if (yType == ChartType2.Point || yType == ChartType2.Scatter || yType == ChartType2.Bubble)
			{
				if (xType != ChartType2.Point && xType != ChartType2.Scatter && xType != ChartType2.Bubble)
				{
					return false;
				}
			}
			else if (yType != ChartType2.StackedColumn100 || xType != ChartType2.StackedColumn100)
			{
				return false;
			}
			if (firstAxis.IsVisible && secondAxis.IsVisible)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns method_10's axis only when method_9's is hidden and method_10's is visible,
		/// otherwise method_9's. GetHiddenAxis uses the same test, so the two return opposite
		/// members of the pair.
		/// </summary>
		private static Axis2 GetVisibleAxis(ChartModel chartarea)
		{
			Axis2 firstAxis = chartarea.method_9();
			Axis2 secondAxis = chartarea.method_10();
			if (!firstAxis.IsVisible && secondAxis.IsVisible)
			{
				return secondAxis;
			}
			return firstAxis;
		}

		private static Axis2 GetHiddenAxis(ChartModel chartarea)
		{
			Axis2 firstAxis = chartarea.method_9();
			Axis2 secondAxis = chartarea.method_10();
			if (!firstAxis.IsVisible && secondAxis.IsVisible)
			{
				return firstAxis;
			}
			return secondAxis;
		}

		/// <summary>
		/// Scales a logarithmic value axis: automatic ends are the powers of the axis' log base
		/// that enclose the data (the two data bounds may come in either order), the automatic
		/// major unit is the base itself (a factor), and the tick list gets the values from the
		/// maximum down to the minimum, each the previous divided by the major unit.
		/// </summary>
		internal static void LayoutLogarithmicAxis(RenderContext graph, Axis2 axis, double first, double second, ArrayList ticks, ChartType2 chartype, Rectangle rect, bool horizontal, ChartSeries series)
		{
			// Bases of 1 or less fall back to 10; the tick loop below needs a divisor above 1 to
			// move downward and stop.
			double logBase = axis.logBase > 1.0 ? axis.logBase : 10.0;
			double dataMax = Math.Max(first, second);
			double dataMin = Math.Min(first, second);
			// Logarithms need positive input. A nonpositive maximum becomes one base unit, and a
			// nonpositive minimum becomes one power below the maximum.
			if (dataMax <= 0.0)
			{
				dataMax = logBase;
			}
			if (dataMin <= 0.0)
			{
				dataMin = dataMax / logBase;
			}
			// Rounding to 10 decimals before Ceiling/Floor stops floating-point error from pushing
			// an exact power to the next one. Math.Pow of a whole exponent makes each automatic
			// end a power of the base. Example: if ToLogValue gives 2.65 and 0.48 on a base-10
			// axis, the ends become 1000 and 1.
			double max = axis.IsMaxAuto() ? Math.Pow(logBase, Math.Ceiling(Math.Round(axis.ToLogValue(dataMax), 10))) : axis.MaxValue;
			double min = axis.IsMinAuto() ? Math.Pow(logBase, Math.Floor(Math.Round(axis.ToLogValue(dataMin), 10))) : axis.MinValue;
			// A manual minimum at or below zero drops to one power below the maximum, and an empty
			// or inverted range opens to one power above the minimum, so min is always below max
			// here.
			if (min <= 0.0)
			{
				min = max / logBase;
			}
			if (max <= min)
			{
				max = min * logBase;
			}
			// The major unit is a factor here; a manual one of 1 or less would never reach the
			// minimum by division, so the base is used instead.
			double major = axis.IsMajorUnitAuto() || axis.MajorUnit <= 1.0 ? logBase : axis.MajorUnit;
			ticks.Clear();
			// Walks down from max by division. The 1e-9 slack keeps the minimum as the last tick
			// when repeated division lands just below it. Example: max 1000, min 1 and factor 10
			// give 1000, 100, 10, 1.
			for (double value = max; value >= min * (1.0 - 1e-9); value /= major)
			{
				ticks.Add(value);
			}
			// The corrected ends are written back even when they were manual, and an automatic
			// minor unit takes the same factor as the major one.
			axis.MaxValue = max;
			axis.MinValue = min;
			if (axis.IsMajorUnitAuto())
			{
				axis.MajorUnit = major;
			}
			if (axis.IsMinorUnitAuto())
			{
				axis.MinorUnit = major;
			}
		}

		/// <summary>
		/// Takes the smaller minimum and the larger maximum of the grouped Y-series and X-series
		/// ranges, then lets manual bounds on scaley replace either end as ComputeSeriesRange does.
		/// Returns true only when every series in both lists passes IsValid; the X list is checked
		/// only if the Y list passes.
		/// </summary>
		internal static bool ComputeCombinedRange(ArrayList allyseries, ArrayList allxseries, out double axisx_minv, out double axisx_maxv, Axis2 scaley)
		{
			if (FeatureFlags.iew(8424))
			{
				axisx_minv = 0.0;
				axisx_maxv = 0.0;
			}
			else
			{
				ComputeRangeFromGroups(allyseries, out var minv, out var maxv, scaley);
				ComputeRangeFromGroups(allxseries, out var minv2, out var maxv2, scaley);
				if (minv < minv2)
				{
					axisx_minv = minv;
				}
				else
				{
					axisx_minv = minv2;
				}
				if (maxv < maxv2)
				{
					axisx_maxv = maxv2;
				}
				else
				{
					axisx_maxv = maxv;
				}
			}
			if (!scaley.IsMinAuto())
			{
				axisx_minv = (scaley.IsLogarithmic ? AxisMath.EsGO2c6q5(scaley.MinValue) : scaley.MinValue);
			}
			if (!scaley.IsMaxAuto())
			{
				axisx_maxv = (scaley.IsLogarithmic ? AxisMath.EsGO2c6q5(scaley.MaxValue) : scaley.MaxValue);
			}
			if (AllSeriesSatisfyFirstCheck(allyseries))
			{
				return AllSeriesSatisfyFirstCheck(allxseries);
			}
			return false;
		}

		/// <summary>
		/// Fills minv/maxv only when FeatureFlags.iew(8428) returns true; otherwise both stay 0.
		/// The first group from GroupSeriesByType seeds the range and later groups can only widen
		/// it, so no groups also leaves 0..0.
		/// </summary>
		internal static void ComputeRangeFromGroups(ArrayList allseries, out double minv, out double maxv, Axis2 scalex)
		{
			minv = 0.0;
			maxv = 0.0;
			if (FeatureFlags.iew(8428))
			{
				ArrayList groups = GroupSeriesByType(allseries);
				for (int i = 0; i < groups.Count; i++)
				{
					CalculateGroupRange((ArrayList)groups[i], out var minv2, out var maxv2, scalex);
					if (i == 0)
					{
						minv = minv2;
						maxv = maxv2;
					}
					else
					{
						if (minv2 < minv)
						{
							minv = minv2;
						}
						if (maxv2 > maxv)
						{
							maxv = maxv2;
						}
					}
				}
			}
		}

		/// <summary>
		/// Copies the labels, both bounds, both unit scales and both units from axis onto target.
		/// </summary>
		private static void CopyScaleSettings(Axis2 target, Axis2 axis)
		{
			target.Labels = axis.Labels;
			target.MaxValue = axis.MaxValue;
			target.MinValue = axis.MinValue;
			target.MajorUnitScale = axis.MajorUnitScale;
			target.MajorUnit = axis.MajorUnit;
			target.MinorUnitScale = axis.MinorUnitScale;
			target.MinorUnit = axis.MinorUnit;
		}

		/// <summary>
		/// Saves the labels, bounds and units into the axis' own Saved* fields; unlike
		/// CopyScaleSettings, unit scales are not saved.
		/// </summary>
		private static void BackupScaleValues(Axis2 axis)
		{
			axis.SavedScaleFlags = axis.Labels;
			axis.SavedMaxValue = axis.MaxValue;
			axis.SavedMinValue = axis.MinValue;
			axis.SavedMajorUnit = axis.MajorUnit;
			axis.SavedMinorUnit = axis.MinorUnit;
		}

		/// <summary>
		/// True when every series passes IsValid, and also for an empty list. Every series is
		/// visited, even after a failure.
		/// </summary>
		private static bool AllSeriesSatisfyFirstCheck(IList series)
		{
			bool result = true;
			foreach (ChartSeries item in series)
			{
				if (!item.IsValid())
				{
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Same pattern as AllSeriesSatisfyFirstCheck, using method_19.
		/// </summary>
		private static bool AllSeriesSatisfySecondCheck(IList series)
		{
			bool result = true;
			foreach (ChartSeries item in series)
			{
				if (!item.method_19())
				{
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Lays out a non-logarithmic axis. It leaves visibleseries holding tick values from
		/// highest to lowest, then copies the first and last ticks into MaxValue and MinValue.
		/// Logarithmic axes go to LayoutLogarithmicAxis, which takes the two bounds in either order
		/// and uses visibleseries as the tick list. CalculateAxisScale must set interval, cross and
		/// the outer bounds before GenerateTickMarks reads them, and the fit loop rebuilds ticks
		/// after each interval change.
		/// </summary>
		internal static void LayoutAxis(RenderContext graph, Axis2 axis, double oldmin, double oldmax, bool notification, ArrayList visibleseries, ChartType2 chartype, Rectangle rect, bool horizontal, ChartSeries series)
		{
			if (FeatureFlags.iew(8432))
			{
				return;
			}
			if (axis.IsLogarithmic)
			{
				LayoutLogarithmicAxis(graph, axis, oldmin, oldmax, visibleseries, chartype, rect, horizontal, series);
				return;
			}
			double rangeMin = oldmin;
			double rangeMax = oldmax;
			ChartModel chartArea = axis.GetChart();
			bool isDate = IsDateAxisType(chartype);
			// A 0..0 range gets a default span. MaxValue is 1.2, or 1.0 for value-axis, date,
			// surface-like or BNfuvV6Za charts and when notification is false; MinValue is 0.
			// oldmin takes the default maximum, and it is oldmin that lands in
			// CalculateAxisScale's max parameter below.
			if (oldmin == oldmax && oldmin == 0.0)
			{
				double defaultMax = 1.2;
				if (IsValueAxisType(chartype) || isDate || axis.GetChart().BNfuvV6Za() || IsSurfaceLikeType(chartype) || !notification)
				{
					defaultMax = 1.0;
				}
				axis.MaxValue = defaultMax;
				oldmin = defaultMax;
				rangeMin = defaultMax;
				axis.MinValue = 0.0;
				// A date axis with an empty number format gets a fixed format, and LinkedSource is
				// turned off so MeasureLabelsLength uses the axis formatter instead of a data
				// point's format.
				if (isDate && axis.TickLabels.GetNumberFormat() == "")
				{
					axis.TickLabels.SetNumberFormat(FeatureFlags.IUuZohKNx(249060));
					axis.TickLabels.LinkedSource = false;
				}
			}
			else if (oldmin <= oldmax)
			{
				// When only the maximum is manual, MinValue becomes oldmin - 1 and oldmax takes
				// it; for example, oldmin 4 gives 3. When only the minimum is manual, MaxValue
				// becomes oldmax + 1 and oldmin takes it.
				if (!axis.IsMaxAuto() && axis.IsMinAuto())
				{
					axis.MinValue = oldmin - 1.0;
					oldmax = axis.MinValue;
				}
				else if (axis.IsMaxAuto() && !axis.IsMinAuto())
				{
					axis.MaxValue = oldmax + 1.0;
					oldmin = axis.MaxValue;
				}
			}
			bool autoMax = axis.IsMaxAuto();
			bool autoMin = axis.IsMinAuto();
			double interval = 0.0;
			int cross = 1;
			// On a date axis, an oldmin of exactly 100 pins an automatic maximum at 100, and an
			// oldmax of exactly -100 pins an automatic minimum at -100.
			if (isDate)
			{
				if (oldmin == 100.0 && axis.IsMaxAuto())
				{
					axis.MaxValue = 100.0;
				}
				if (oldmax == -100.0 && axis.IsMinAuto())
				{
					axis.MinValue = -100.0;
				}
			}
			double maxBefore = 0.0;
			double minBefore = 0.0;
			// Arguments bind by position. oldmax feeds CalculateAxisScale's min and oldmin its
			// max; rangeMin/rangeMax become newminval/newmaxval, and autoMax/autoMin/isDate become
			// logaxish/logaxist/perc.
			CalculateAxisScale(ref maxBefore, ref minBefore, ref oldmax, ref oldmin, ref interval, ref cross, axis, horizontal, rangeMin, rangeMax, autoMax, autoMin, isDate);
			// A manual minor unit above a manual major unit throws ArgumentException. Otherwise
			// the interval is raised to at least the minor unit, so interval 2 with MinorUnit 5
			// becomes 5.
			if (!axis.IsMinorUnitAuto())
			{
				if (!axis.IsMajorUnitAuto() && axis.MajorUnit < axis.MinorUnit)
				{
					throw new ArgumentException(FeatureFlags.IUuZohKNx(249074));
				}
				if (interval < axis.MinorUnit)
				{
					interval = axis.MinorUnit;
				}
			}
			// minBefore and maxBefore arrive in GenerateTickMarks as sum (lower bound) and min
			// (upper bound), and rangeMin/rangeMax arrive as tempmax/tempmin.
			GenerateTickMarks(axis, cross, interval, minBefore, maxBefore, visibleseries, rangeMin, rangeMax, autoMax, autoMin, isDate);
			int labelLength = MeasureLabelsLength(graph, axis, horizontal, series, rect);
			int available = 0;
			if (axis.GetChart().BNfuvV6Za())
			{
				available = (horizontal ? ((int)axis.GetChart().method_13().GetBoxWidth()) : ((int)axis.GetChart().method_13().GetBoxHeight()));
			}
			else
			{
				available = (horizontal ? rect.Width : rect.Height);
			}
			// A rectangle no taller than 15, or than method_9's tick-label font, counts as compact
			// and lowers the smallest tick count the fit loop may reach from 3 to 2.
			bool compact = false;
			if (rect.Height <= 15 || rect.Height <= chartArea.method_9().TickLabels.Font.Height)
			{
				compact = true;
			}
			int minTickCount = 3;
			if (compact)
			{
				minTickCount = 2;
			}
			// While the labels are longer than the available length, the interval becomes
			// CalculateNiceBounds' first output for it, times ten, and ticks and lengths are
			// rebuilt. The loop stops when the labels fit, the tick count is no longer above the
			// minimum, the major unit is manual, or the available length is 0.
			while (axis.IsMajorUnitAuto() && visibleseries.Count > minTickCount && labelLength > available && available != 0)
			{
				CalculateNiceBounds(interval, out interval, out var _);
				interval *= 10.0;
				GenerateTickMarks(axis, cross, interval, minBefore, maxBefore, visibleseries, rangeMin, rangeMax, autoMax, autoMin, isDate);
				labelLength = MeasureLabelsLength(graph, axis, horizontal, series, rect);
			}
			// The first tick becomes MaxValue and the last MinValue; with fewer than two ticks the
			// bounds stay as they are. An automatic minor unit is a fifth of the major, so 20
			// gives 4.
			if (visibleseries.Count >= 2)
			{
				axis.MaxValue = (double)visibleseries[0];
				axis.MinValue = (double)visibleseries[visibleseries.Count - 1];
				if (axis.IsMajorUnitAuto())
				{
					axis.MajorUnit = interval;
				}
				if (axis.IsMinorUnitAuto())
				{
					axis.MinorUnit = axis.MajorUnit / 5.0;
				}
			}
		}

		/// <summary>
		/// Runs only when FeatureFlags.iew(8436) returns true. It sets the interval, the outer
		/// bounds minbefore/maxbefore and the cross mode for GenerateTickMarks: 1 steps down from
		/// the top, 2 up from the bottom, and 3 outward from zero. An automatic major unit comes
		/// from CalculateNiceBounds and may be tuned by AdjustMajorUnit, while a manual one is kept
		/// and only the bounds are aligned to it. With both ends automatic it may also write
		/// MinValue or MaxValue.
		/// </summary>
		private static void CalculateAxisScale(ref double maxbefore, ref double minbefore, ref double min, ref double max, ref double interval, ref int cross, Axis2 axis, bool notification, double newminval, double newmaxval, bool logaxish, bool logaxist, bool perc)
		{
			if (!FeatureFlags.iew(8436))
			{
				return;
			}
			// The sign cases below apply only when the two ends still differ after each is passed
			// through AxisMath.cpz with its own pquHpwaGB value.
			double roundedMax = AxisMath.cpz(max, AxisMath.pquHpwaGB(max));
			double roundedMin = AxisMath.cpz(min, AxisMath.pquHpwaGB(min));
			if (axis.IsMajorUnitAuto())
			{
				// Each end yields a step and a margin. The outer bounds reach at least the
				// margins, and the interval is the larger absolute step.
				CalculateNiceBounds(min, out var minStep, out var minMargin);
				CalculateNiceBounds(max, out var maxStep, out var maxMargin);
				minbefore = ((min < minMargin) ? min : minMargin);
				maxbefore = ((max > maxMargin) ? max : maxMargin);
				interval = ((Math.Abs(maxStep) > Math.Abs(minStep)) ? Math.Abs(maxStep) : Math.Abs(minStep));
				// Both ends positive. When min is at least five times the span, the data sit far
				// from zero, so bounds are built around the data; otherwise the minimum is
				// anchored at 0.
				if (roundedMax != roundedMin && max > 0.0 && min > 0.0)
				{
					double span = AxisMath.A34pYBo7e(max, min);
					CalculateNiceBounds(span, out var spanStep, out var spanMargin);
					if (min / span >= 5.0)
					{
						minbefore = AxisMath.A34pYBo7e(min, spanMargin / 2.0);
						maxbefore = min + spanMargin;
						interval = Math.Abs(spanStep);
						// Eight or more intervals across the span are thinned with
						// ShrinkNiceValue.
						if (AxisMath.A34pYBo7e(max, min) / interval >= 8.0)
						{
							ShrinkNiceValue(ref interval);
						}
						int digits = AxisMath.pquHpwaGB(interval);
						// The start is a whole multiple of the interval below min. Example: min
						// 100, max 110 and interval 2 give floor((300 - 110) / 4) = 47, so the
						// start is 94 before cpz.
						double start = AxisMath.cpz(Math.Floor((3.0 * min - max) / (2.0 * interval)) * interval, digits);
						if (axis.IsMinAuto() && axis.IsMaxAuto())
						{
							axis.MinValue = start;
							minbefore = start;
						}
					}
					else
					{
						if (axis.IsMinAuto() && axis.IsMaxAuto())
						{
							axis.MinValue = 0.0;
						}
						minbefore = 0.0;
					}
				}
				else if (roundedMax != roundedMin && max < 0.0 && min < 0.0)
				{
					double span = min - max;
					CalculateNiceBounds(span, out var spanStep, out var spanMargin);
					if (min / span >= 5.0)
					{
						maxbefore = max - spanMargin / 2.0;
						minbefore = max + spanMargin;
						interval = Math.Abs(spanStep);
						if ((max - min) / interval >= 8.0)
						{
							ShrinkNiceValue(ref interval);
						}
						int digits = AxisMath.pquHpwaGB(interval);
						double end = 0.0;
						// Steps down from 0 while three intervals below the candidate is still
						// above max. Example: max -50 and interval 10 stop at -20, because -20 -
						// 30 is not above -50.
						for (; end - 3.0 * interval > max; end -= interval)
						{
							end = AxisMath.cpz(end, digits);
						}
						if (axis.IsMaxAuto() && axis.IsMinAuto())
						{
							axis.MaxValue = end;
							maxbefore = end;
						}
					}
					else
					{
						if (axis.IsMaxAuto() && axis.IsMinAuto())
						{
							axis.MaxValue = 0.0;
						}
						maxbefore = 0.0;
					}
				}
				else if (roundedMax != roundedMin && max > 0.0 && min < 0.0)
				{
					double span = max - min;
					CalculateNiceBounds(span, out var spanStep, out var _);
					interval = Math.Abs(spanStep);
					if ((max - min) / interval > 8.5)
					{
						ShrinkNiceValue(ref interval);
					}
				}
				// With both ends automatic the mode is 3. It becomes 2 with the bottom pinned at 0
				// when min is 0 or both ends are the same positive value, and 1 with the top
				// pinned at 0 when max is 0 or both ends are the same negative value; the later
				// test wins if both hold. A manual maximum alone gives mode 1 and a manual minimum
				// alone mode 2. Both manual give mode 2 and an interval from the span's nice step.
				if (axis.IsMaxAuto() && axis.IsMinAuto())
				{
					cross = 3;
					if (min == 0.0 || (max == min && max > 0.0))
					{
						axis.MinValue = 0.0;
						cross = 2;
						minbefore = 0.0;
					}
					if (max == 0.0 || (max == min && max < 0.0))
					{
						axis.MaxValue = 0.0;
						cross = 1;
						maxbefore = 0.0;
					}
				}
				else if (!axis.IsMaxAuto() && axis.IsMinAuto())
				{
					cross = 1;
					maxbefore = axis.MaxValue;
					max = axis.MaxValue;
				}
				else if (axis.IsMaxAuto() && !axis.IsMinAuto())
				{
					cross = 2;
					minbefore = axis.MinValue;
					min = axis.MinValue;
				}
				else
				{
					cross = 2;
					minbefore = axis.MinValue;
					maxbefore = axis.MaxValue;
					min = axis.MinValue;
					max = axis.MaxValue;
					double span = AxisMath.A34pYBo7e(max, min);
					CalculateNiceBounds(span, out var spanStep, out var _);
					interval = spanStep;
				}
				// When notification is set and the chart type is not bar-like, AdjustMajorUnit is
				// skipped.
				if (notification && !IsBarLikeType(axis.GetChart().Type))
				{
					return;
				}
				AdjustMajorUnit(axis, minbefore, maxbefore, ref interval, cross, newminval, newmaxval, logaxish, logaxist, perc);
			}
			else
			{
				interval = axis.MajorUnit;
				minbefore = min;
				maxbefore = max;
				if (roundedMax != roundedMin && max > 0.0 && min > 0.0)
				{
					double span = max - min;
					CalculateNiceBounds(span, out var spanStep, out var spanMargin);
					if (min / span >= 5.0)
					{
						minbefore = min - spanMargin / 2.0;
						maxbefore = min + spanMargin;
						double niceStep = Math.Abs(spanStep);
						int digits = AxisMath.pquHpwaGB(niceStep);
						double niceStart;
						// niceStart is the first multiple of the nice step at or above minbefore.
						// MinValue becomes the largest multiple of interval at or below niceStart;
						// for example, niceStart 90 and interval 25 stop the loop at 100, giving
						// 75.
						for (niceStart = 0.0; niceStart < minbefore; niceStart += niceStep)
						{
							niceStart = AxisMath.cpz(niceStart, digits);
						}
						if (axis.IsMinAuto() && axis.IsMaxAuto())
						{
							digits = AxisMath.pquHpwaGB(interval);
							double start;
							for (start = 0.0; start <= niceStart; start += interval)
							{
								start = AxisMath.cpz(start, digits);
							}
							axis.MinValue = start - interval;
							min = axis.MinValue;
							minbefore = axis.MinValue;
						}
					}
					else
					{
						if (axis.IsMinAuto() && axis.IsMaxAuto())
						{
							axis.MinValue = 0.0;
							min = axis.MinValue;
						}
						minbefore = 0.0;
					}
				}
				else if (roundedMax != roundedMin && max < 0.0 && min < 0.0)
				{
					double span = min - max;
					CalculateNiceBounds(span, out var spanStep, out var spanMargin);
					if (min / span >= 5.0)
					{
						maxbefore = max - spanMargin / 2.0;
						minbefore = max + spanMargin;
						double niceStep = Math.Abs(spanStep);
						int digits = AxisMath.pquHpwaGB(niceStep);
						double niceEnd;
						// Mirror of the positive case: MaxValue becomes the smallest multiple of
						// interval at or above niceEnd, so niceEnd -90 and interval 25 give -75.
						for (niceEnd = 0.0; niceEnd > maxbefore; niceEnd -= niceStep)
						{
							niceEnd = AxisMath.cpz(niceEnd, digits);
						}
						if (axis.IsMaxAuto() && axis.IsMinAuto())
						{
							digits = AxisMath.pquHpwaGB(interval);
							double end;
							for (end = 0.0; end >= niceEnd; end -= interval)
							{
								end = AxisMath.cpz(end, digits);
							}
							axis.MaxValue = end + interval;
							max = axis.MaxValue;
							maxbefore = axis.MaxValue;
						}
					}
					else
					{
						if (axis.IsMaxAuto() && axis.IsMinAuto())
						{
							axis.MaxValue = 0.0;
							max = axis.MaxValue;
						}
						maxbefore = 0.0;
					}
				}
				// Same cross-mode rules as the automatic branch, without the equal-ends cases and
				// without touching the interval.
				if (axis.IsMaxAuto() && axis.IsMinAuto())
				{
					cross = 3;
					if (min == 0.0)
					{
						axis.MinValue = 0.0;
						cross = 2;
						minbefore = 0.0;
					}
					if (max == 0.0)
					{
						axis.MaxValue = 0.0;
						cross = 1;
						maxbefore = 0.0;
					}
				}
				else if (!axis.IsMaxAuto() && axis.IsMinAuto())
				{
					cross = 1;
					maxbefore = axis.MaxValue;
					max = axis.MaxValue;
				}
				else if (axis.IsMaxAuto() && !axis.IsMinAuto())
				{
					cross = 2;
					minbefore = axis.MinValue;
					min = axis.MinValue;
				}
				else
				{
					cross = 2;
					minbefore = axis.MinValue;
					maxbefore = axis.MaxValue;
					min = axis.MinValue;
					max = axis.MaxValue;
				}
			}
		}

		/// <summary>
		/// StackedBar and StackedColumn are tested first, so they give false even on a BNfuvV6Za
		/// chart. Otherwise the result is true for BNfuvV6Za charts and for the three 100% stacked
		/// types.
		/// </summary>
		internal static bool IsCategoryLikeAxis(ChartModel chartarea)
		{
			if (chartarea.Type == ChartType2.StackedBar || chartarea.Type == ChartType2.StackedColumn)
			{
				return false;
			}
			if (chartarea.BNfuvV6Za() || chartarea.Type == ChartType2.StackedColumn100 || chartarea.Type == ChartType2.StackedArea100 || chartarea.Type == ChartType2.StackedBar100)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Fills tickarr from tick (the interval), sum (lower bound) and min (upper bound), ending
		/// with values from highest to lowest. Cross 1 steps down from min. Cross 2 steps up from
		/// sum and then reverses. Cross 3 steps up from 0, reverses, and appends from -tick
		/// downward, so 0 appears once. A value past a manual bound is stored as that bound.
		/// </summary>
		private static void GenerateTickMarks(Axis2 axis, int cross, double tick, double sum, double min, ArrayList tickarr, double tempmax, double tempmin, bool logmax, bool logmin, bool perc)
		{
			if (FeatureFlags.iew(8440))
			{
				return;
			}
			ChartModel chartArea = axis.GetChart();
			bool barLike = IsBarLikeType(chartArea.Type) && axis.IsVertical();
			bool categoryLike = IsCategoryLikeAxis(axis.GetChart());
			char decimalSeparator = Convert.ToChar(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
			tickarr.Clear();
			if (cross == 1)
			{
				double value = min;
				int digits = AxisMath.pquHpwaGB(tick);
				while (value >= sum || AxisMath.A34pYBo7e(sum, value) < tick || (sum == tick && value > 0.0) || sum == value)
				{
					value = AxisMath.cpz(value, digits);
					if (!axis.IsMinAuto() && value < axis.MinValue)
					{
						tickarr.Add(axis.MinValue);
					}
					else
					{
						tickarr.Add(value);
					}
					value -= tick;
				}
				// With an automatic minimum, the last tick is either removed or followed by one
				// more tick, depending on (tempmin - min) / (last - min) compared with
				// 0.95238095238095233. A last tick of 0 is left alone unless this is the vertical
				// axis of a bar-like chart.
				if (logmin)
				{
					// An empty list leaves last at 2147483647.
					double last = 2.147483647E+09;
					if (tickarr.Count > 0)
					{
						last = (double)tickarr[tickarr.Count - 1];
					}
					if (AxisMath.A34pYBo7e(tempmin, last) > tick && (last != 0.0 || barLike))
					{
						last += tick;
						if ((tempmin - min) / (last - min) <= 0.95238095238095233)
						{
							tickarr.RemoveAt(tickarr.Count - 1);
						}
					}
					else if ((tempmin - min) / (last - min) > 0.95238095238095233 && (last != 0.0 || barLike))
					{
						value = AxisMath.cpz(last - tick, digits);
						tickarr.Add(value);
					}
				}
			}
			else if (cross == 2)
			{
				double value = sum;
				int digits = AxisMath.pquHpwaGB(tick);
				// Mirror of cross 1 going up from sum, with values above a manual MaxValue stored
				// as MaxValue; the reversal afterwards puts the highest tick first.
				while (value <= min || value < min + tick || (value == tick && min > 0.0) || value == min)
				{
					value = AxisMath.cpz(value, digits);
					if (!axis.IsMaxAuto() && value > axis.MaxValue)
					{
						tickarr.Add(axis.MaxValue);
					}
					else
					{
						tickarr.Add(value);
					}
					value += tick;
				}
				if (logmax)
				{
					double last = -2147483648.0;
					if (tickarr.Count > 0)
					{
						last = (double)tickarr[tickarr.Count - 1];
					}
					if (AxisMath.A34pYBo7e(last, tempmax) > tick && (last != 0.0 || barLike))
					{
						last -= tick;
						if ((tempmax - sum) / (last - sum) <= 0.95238095238095233)
						{
							tickarr.RemoveAt(tickarr.Count - 1);
						}
					}
					else if ((tempmax - sum) / (last - sum) > 0.95238095238095233 && (last != 0.0 || barLike))
					{
						value = AxisMath.cpz(last + tick, digits);
						tickarr.Add(value);
					}
				}
				tickarr.Reverse();
			}
			else
			{
				// Both halves start at zero: the upper half holds 0 and the positive ticks, and
				// the lower half starts at -tick so zero is not repeated.
				double value = 0.0;
				int digits = AxisMath.pquHpwaGB(tick);
				while (value <= min || AxisMath.A34pYBo7e(value, min) < tick || (value == tick && min > 0.0) || value == min)
				{
					value = AxisMath.cpz(value, digits);
					if (!axis.IsMaxAuto() && value > axis.MaxValue)
					{
						tickarr.Add(axis.MaxValue);
					}
					else
					{
						tickarr.Add(value);
					}
					value += tick;
				}
				if (logmax)
				{
					double last = -2147483648.0;
					if (tickarr.Count > 0)
					{
						last = (double)tickarr[tickarr.Count - 1];
					}
					if (last - tempmax > tick)
					{
						last -= tick;
						if ((tempmax - tempmin) / (last - tempmin) <= 0.95238095238095233)
						{
							tickarr.RemoveAt(tickarr.Count - 1);
						}
					}
					else if ((tempmax - tempmin) / (last - tempmin) > 0.95238095238095233)
					{
						value = AxisMath.cpz(last + tick, digits);
						tickarr.Add(value);
					}
				}
				tickarr.Reverse();
				value = 0.0 - tick;
				while (value >= sum || AxisMath.A34pYBo7e(sum, value) < tick || (sum == tick && value > 0.0) || sum == value)
				{
					value = AxisMath.cpz(value, digits);
					if (!axis.IsMinAuto() && value < axis.MinValue)
					{
						tickarr.Add(axis.MinValue);
					}
					else
					{
						tickarr.Add(value);
					}
					value -= tick;
				}
				if (logmin)
				{
					double last = 2.147483647E+09;
					if (tickarr.Count > 0)
					{
						last = (double)tickarr[tickarr.Count - 1];
					}
					if (tempmin - last > tick)
					{
						last += tick;
						if ((tempmin - tempmax) / (last - tempmax) <= 0.95238095238095233)
						{
							tickarr.RemoveAt(tickarr.Count - 1);
						}
					}
					else if ((tempmin - tempmax) / (last - tempmax) > 0.95238095238095233)
					{
						value = AxisMath.cpz(last - tick, digits);
						tickarr.Add(value);
					}
				}
			}
			if (tickarr.Count >= 2)
			{
				// For perc or category-like axes with at least three ticks, a nonzero outer tick
				// on an automatic end is dropped. This applies to the first tick when it is at
				// least tempmax + tick, and to the last tick by the matching test on tempmin.
				if ((perc || categoryLike) && (double)tickarr[0] >= tempmax + tick && (double)tickarr[0] != 0.0 && logmax && tickarr.Count >= 3)
				{
					tickarr.RemoveAt(0);
				}
				if ((perc || categoryLike) && (double)tickarr[tickarr.Count - 1] <= AxisMath.A34pYBo7e(tempmin, tick) && (double)tickarr[tickarr.Count - 1] != 0.0 && logmin && tickarr.Count >= 3)
				{
					tickarr.RemoveAt(tickarr.Count - 1);
				}
			}
		}

		/// <summary>
		/// Returns 0 when FeatureFlags.iew(8444) is true or tick labels are off. Otherwise it
		/// formats every entry of axis.Labels, measures the string with the most characters using
		/// the label style's font and rotation, and multiplies its width (horizontal) or height by
		/// the label count minus one, rounding half up. Example: a longest label 30 wide with 6
		/// labels gives 150, and a single label gives 0.
		/// </summary>
		internal static int MeasureLabelsLength(RenderContext graph, Axis2 axis, bool horizontal, ChartSeries series, Rectangle rect)
		{
			if (FeatureFlags.iew(8444))
			{
				return 0;
			}
			if (axis.TickLabelPosition == TickLabelPosition.None)
			{
				return 0;
			}
			ChartType2 type = series.method_22();
			LabelStyle labelStyle = axis.GetLabelStyle();
			// The number format and locale flag come from the series' first data point; without
			// one, labels go through AxisLabelRenderer.FormatAxisValue.
			DataPoint firstPoint = series.method_10().crj(0);
			string text = firstPoint != null ? firstPoint.GetNumberFormat() : null;
			bool seriesfxLocaleDecimal = firstPoint != null && firstPoint.IsFormatLinked();
			bool linked = false;
			if (labelStyle.LinkedSource && firstPoint != null)
			{
				linked = true;
			}
			string longest = "";
			int i = 0;
			while (i < axis.Labels.Count)
			{
				double value = Convert.ToDouble(axis.Labels[i]);
				// Date types divide each value by 100 and switch to a fixed format string.
				if (IsDateAxisType(type))
				{
					value /= 100.0;
					text = FeatureFlags.IUuZohKNx(249404);
				}
				string label = "";
				// Values are scaled by 10 to the title's UnitExponent, so exponent 3 turns 2.5
				// into 2500.
				value *= Math.Pow(10.0, (int)axis.GetTitle().UnitExponent);
				label = (linked ? LabelFormatter.ctr(axis.GetChart().GetFormatSettings(), value, text, seriesfxLocaleDecimal) : AxisLabelRenderer.FormatAxisValue(axis, value));
				// Only the string with the most characters is measured, and the strict comparison
				// keeps the first of equally long labels.
				if (label.Length > longest.Length)
				{
					longest = label;
				}
				i++;
			}
			Size size = new Size(rect.Width, rect.Height);
			Size measured = ((labelStyle.Rotation == 0) ? TextMeasurer.MeasureRotatedFromSize(axis.GetChart().GetRenderContext(), longest, labelStyle.Rotation, labelStyle.Font, size, TextAlignment.Auto, TextAlignment.Auto) : TextMeasurer.MeasureRotatedFromSize(axis.GetChart().GetRenderContext(), longest, labelStyle.Rotation, labelStyle.Font, size, TextAlignment.Auto, TextAlignment.Auto));
			float total = 0f;
			total = (horizontal ? ((float)measured.Width * (float)(axis.Labels.Count - 1)) : ((float)measured.Height * (float)(axis.Labels.Count - 1)));
			return (int)(total + 0.5);
		}
	}
}
