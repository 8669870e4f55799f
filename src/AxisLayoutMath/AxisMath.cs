using System;
using System.Collections;
using System.Drawing;

namespace AxisLayoutMath
{
    /// <summary>
    /// Number and rectangle helpers of the axis layout.
    /// </summary>
    /// <remarks>
    /// Utilities.MathHelper is the other copy of these helpers; it forwards here.
    /// </remarks>
    internal static class AxisMath
    {
        /// <summary>
        /// Slopes in whole degrees at or below this count as horizontal: the half-way mark
        /// between a horizontal and a vertical edge, as the axis renderers split them.
        /// </summary>
        internal static int MaxHorizontalAngle { get { return 45; } }

        internal static int HorizontalAngleLimit { get { return MaxHorizontalAngle; } }

        internal static int AngleThreshold { get { return MaxHorizontalAngle; } }

        internal static int AngleTolerance { get { return MaxHorizontalAngle; } }

        /// <summary>
        /// The share of the chart width that one data label may take, as the pie labels beside
        /// them do.
        /// </summary>
        internal static float cpu { get { return 0.2f; } }

        internal static float ScaleFactor { get { return cpu; } }

        // Sums and differences without the binary rounding noise of doubles (0.3 - 0.1 is 0.2).
        internal static double Add(double a, double b)
        {
            try { return (double)((decimal)a + (decimal)b); }
            catch (OverflowException) { return a + b; }
        }

        internal static double Subtract(double a, double b)
        {
            try { return (double)((decimal)a - (decimal)b); }
            catch (OverflowException) { return a - b; }
        }

        internal static double Difference(double a, double b) { return Subtract(a, b); }

        internal static double A34pYBo7e(double a, double b) { return Subtract(a, b); }

        internal static double GetValF1(double a, double b) { return Subtract(a, b); }

        internal static double AddValues(double a, double b) { return Add(a, b); }

        // Rounding to whole numbers.
        internal static int CeilToInt(double value) { return (int)Math.Ceiling(value); }

        internal static int CeilingToInt(float value) { return CeilToInt(value); }

        internal static int bU66OPhsW(float value) { return CeilToInt(value); }

        internal static int FloorToInt(float value) { return (int)Math.Floor(value); }

        internal static int cpx(float value) { return FloorToInt(value); }

        internal static int cpy(float value) { return FloorToInt(value); }

        internal static int ToInt(float value) { return FloorToInt(value); }

        internal static int ToCoordinate(float value) { return FloorToInt(value); }

        internal static int ToLength(float value) { return CeilToInt(value); }

        internal static int DoubleToInt(double value) { return (int)Math.Floor(value); }

        internal static int FloatToInt(float value) { return FloorToInt(value); }

        internal static int RoundToInt(double value) { return (int)Math.Round(value); }

        internal static int Round(double value) { return RoundToInt(value); }

        // Rounding to decimal places.
        internal static double Round(double value, int digits)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
                return value;
            return Math.Round(value, Math.Max(0, Math.Min(15, digits)));
        }

        internal static double cpz(double value, int digits) { return Round(value, digits); }

        internal static double GetValF2(double value, int digits) { return Round(value, digits); }

        /// <summary>
        /// The number of decimal places the value is written with (0.25 has 2).
        /// </summary>
        internal static int GetDecimals(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
                return 0;
            for (int digits = 0; digits < 15; digits++)
            {
                if (Math.Abs(Math.Round(value, digits) - value) <= 1e-12 * Math.Max(1.0, Math.Abs(value)))
                    return digits;
            }
            return 15;
        }

        internal static int pquHpwaGB(double value) { return GetDecimals(value); }

        internal static int GetinitforI(double value) { return GetDecimals(value); }

        /// <summary>
        /// The power of ten of the value's leading digit (250 gives 2, 0.03 gives -2).
        /// </summary>
        internal static int GetExponent(double value)
        {
            if (value == 0 || double.IsNaN(value) || double.IsInfinity(value))
                return 0;
            return (int)Math.Floor(Math.Log10(Math.Abs(value)));
        }

        /// <summary>
        /// The number of digits before the decimal point (12345.6 has 5, 0.5 has 0).
        /// </summary>
        internal static int GetMagnitude(float value)
        {
            double magnitude = Math.Abs(value);
            return magnitude < 1.0 ? 0 : GetExponent(magnitude) + 1;
        }

        // Logarithmic axes work on the base-10 logarithm of the values.
        internal static double Log10(double value) { return Math.Log10(value); }

        internal static double Log(double value) { return Log10(value); }

        internal static double LogScale(double value) { return Log10(value); }

        internal static double LogValue(double value) { return Log10(value); }

        internal static double EsGO2c6q5(double value) { return Log10(value); }

        internal static object tLp1UarWy(double value) { return Log10(value); }

        internal static double ToLogScale(double value) { return Log10(value); }

        internal static double Pow10(double value) { return Math.Pow(10.0, value); }

        internal static double FromLogScale(double value) { return Pow10(value); }

        // A rectangle without room to draw in.
        internal static bool IsEmptyArea(RectangleF rect) { return rect.Width <= 0 || rect.Height <= 0; }

        internal static bool IsEmpty(RectangleF rect) { return IsEmptyArea(rect); }

        internal static bool IsEmptyRectangle(RectangleF rect) { return IsEmptyArea(rect); }

        internal static bool RE3eQZVhk(RectangleF rect) { return IsEmptyArea(rect); }

        /// <summary>
        /// The same rectangle with a non-negative width and height.
        /// </summary>
        internal static RectangleF NormalizeRect(RectangleF rect)
        {
            float x = rect.Width < 0 ? rect.X + rect.Width : rect.X;
            float y = rect.Height < 0 ? rect.Y + rect.Height : rect.Y;
            return new RectangleF(x, y, Math.Abs(rect.Width), Math.Abs(rect.Height));
        }

        /// <summary>
        /// A rectangle that the label space taken from it has turned negative keeps no size.
        /// </summary>
        internal static void ClampRectangle(ref Rectangle rect)
        {
            if (rect.Width < 0) rect.Width = 0;
            if (rect.Height < 0) rect.Height = 0;
        }

        /// <summary>
        /// Shrinks the rectangle to the square of its shorter side, centred where it was, as pie
        /// and radar plots need.
        /// </summary>
        internal static void NormalizeRectangle(ref Rectangle rect)
        {
            int side = Math.Min(rect.Width, rect.Height);
            rect = new Rectangle(rect.X + (rect.Width - side) / 2, rect.Y + (rect.Height - side) / 2, side, side);
        }

        // Stacked series: the points of the series in the list at one category.
        private static bool TryGetValue(object series, int pointIndex, out double value)
        {
            value = 0;
            K4Ld4pbvwoO4Bpf2Sna.ChartSeries chartSeries = series as K4Ld4pbvwoO4Bpf2Sna.ChartSeries;
            if (chartSeries == null)
                return false;
            ChartDataPoints.DataPoint point = chartSeries.GetPoints().GetPoint(pointIndex);
            if (point == null || point.IsEmpty())
                return false;
            value = point.YValue;
            return true;
        }

        /// <summary>
        /// The sum of the sizes of the values at the category: the whole of a 100% stack.
        /// </summary>
        internal static double SumAt(IList series, int pointIndex)
        {
            double sum = 0;
            for (int i = 0; i < series.Count; i++)
            {
                double value;
                if (TryGetValue(series[i], pointIndex, out value))
                    sum += Math.Abs(value);
            }
            return sum;
        }

        /// <summary>
        /// Where the stack of the series before seriesIndex leaves off: the values of the same
        /// sign as value are stacked on each other. stackEnd gets the end of value's segment;
        /// false when the segment lies wholly outside min to max.
        /// </summary>
        internal static bool vwbs8tqeS(ref double value, out double stackEnd, IList series, int seriesIndex, int pointIndex, double max, double min)
        {
            double start = 0;
            for (int i = 0; i < seriesIndex && i < series.Count; i++)
            {
                double other;
                if (TryGetValue(series[i], pointIndex, out other) && (other >= 0) == (value >= 0))
                    start += other;
            }
            stackEnd = start + value;
            double low = Math.Min(start, stackEnd);
            double high = Math.Max(start, stackEnd);
            return !(high < min || low > max);
        }

        /// <summary>
        /// The same for a 100% stack: the axis runs in percent of sum.
        /// </summary>
        internal static bool GetStackRange(ref double value, out double stackEnd, IList series, int seriesIndex, int pointIndex, ChartAxisModel.Axis2 axis, double sum)
        {
            return vwbs8tqeS(ref value, out stackEnd, series, seriesIndex, pointIndex, axis.MaxValue * sum / 100.0, axis.MinValue * sum / 100.0);
        }

        /// <summary>
        /// A category value as a whole number: a number, or text that reads as one; anything
        /// else gives invalid.
        /// </summary>
        internal static int B0kM2kDSa(object value, int invalid)
        {
            double number;
            if (value != null && double.TryParse(Convert.ToString(value, System.Globalization.CultureInfo.CurrentCulture), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out number)
                && number >= int.MinValue && number <= int.MaxValue)
                return Convert.ToInt32(number);
            return invalid;
        }

        /// <summary>
        /// The date of a serial date value in the 1900 or the 1904 date system.
        /// </summary>
        internal static DateTime WZKj0Af7I(double value, bool date1904)
        {
            if (date1904)
                return new DateTime(1904, 1, 1).AddDays(value);
            // The 1900 system counts a 29 February 1900 that never was: serial 60.
            if (value < 60)
                return new DateTime(1899, 12, 31).AddDays(value);
            return new DateTime(1899, 12, 30).AddDays(value);
        }
    
        /// <summary>
        /// The automatic scale of an axis from the data of its axis group ("Calculate two value
        /// axes' scaling"): only the minimum, maximum, major and minor unit that the axis leaves
        /// automatic are set. A group drawn against a value X axis (scatter, bubble, without
        /// category series mixed in) spans the X values of its points, with nice units; any other
        /// group spans its categories 1 to N (at least the longest series) a unit apart, a half
        /// unit minor, as the category layout later sets them.
        /// </summary>
        internal static void fh9ZDJdd9(ChartAxisModel.Axis2 axis, ArrayList categories, ChartSeriesLists.ChartSeriesList seriesGroup)
        {
            if (axis == null || seriesGroup == null || seriesGroup.Count == 0)
                return;
            double min, max;
            if (ChartLayout.AxisLayout.IsNonAxisChartType(seriesGroup.GetAt(0).method_22()) && !axis.HasMixedSeries)
            {
                ChartLayout.AxisLayout.ComputeSeriesRange(seriesGroup.GetSeriesList(), out min, out max, axis);
                if (axis.IsMinAuto())
                    axis.MinValue = min;
                if (axis.IsMaxAuto())
                    axis.MaxValue = max;
                axis.CalculateScale();
                return;
            }
            int count = ChartLayout.AxisLayout.GetMaxPointCount(seriesGroup.GetSeriesList());
            if (categories != null && categories.Count > count)
                count = categories.Count;
            if (axis.IsMinAuto())
                axis.MinValue = 1;
            if (axis.IsMaxAuto())
                axis.MaxValue = count;
            if (axis.IsMajorUnitAuto())
                axis.MajorUnit = 1;
            if (axis.IsMinorUnitAuto())
                axis.MinorUnit = axis.MajorUnit / 2;
        }

        /// <summary>
        /// Gives the axes of a group what the type of its first series plots against: a bubble
        /// series plots its X values on the category axis, which then does not cross between
        /// categories (as the other layout copy does for bubble series). Scatter groups get the
        /// same from the axis placement (SetAxisFlags/ApplyAxisCategoryRule); the crossing and
        /// orientation come from the axis slots and the rotation flag that follow this call.
        /// </summary>
        internal static void wddLJiAJv(ChartAxisModel.Axis2 categoryAxis, ChartAxisModel.Axis2 valueAxis, ChartSeriesLists.ChartSeriesList seriesGroup, K4Ld4pbvwoO4Bpf2Sna.ChartSeries firstSeries)
        {
            if (categoryAxis == null || seriesGroup == null || seriesGroup.Count == 0 || firstSeries == null)
                return;
            if (firstSeries.method_22() == ChartEnums.ChartType2.Bubble)
                categoryAxis.AxisBetweenCategories = false;
        }

        internal static void ApplyAxisDefaults(ChartAxisModel.Axis2 categoryAxis, ChartAxisModel.Axis2 valueAxis, ChartSeriesLists.ChartSeriesList seriesGroup, K4Ld4pbvwoO4Bpf2Sna.ChartSeries firstSeries)
        {
            wddLJiAJv(categoryAxis, valueAxis, seriesGroup, firstSeries);
        }

        /// <summary>
        /// What the tick label offset (a percentage of the sample text width, LabelStyle.Offset)
        /// is divided by to give pixels: per cent, in either direction. Which sample text is
        /// measured rests on a hidden string.
        /// </summary>
        internal static float DEnTkJNmw(ChartRenderModels.ChartModel chart, bool isVertical)
        {
            return 100f;
        }

        internal static float GetScaleFactor(ChartRenderModels.ChartModel chart, bool isVertical) { return DEnTkJNmw(chart, isVertical); }

        /// <summary>
        /// Draws the drop lines or high-low lines that a series' layout collected in its line
        /// format, clipped to the plot area (the same for every chart type that has them).
        /// </summary>
        internal static void DrawSeriesLines(RenderTargets.RenderContext context, ChartLineFormats.ChartLineFormat lines, ChartEnums.ChartType2 chartType, Rectangle plotArea)
        {
            if (lines != null)
                lines.DrawCollectedLines(context, plotArea);
        }
    }
}
