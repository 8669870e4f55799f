using System;
using System.Collections;
using System.Drawing;
using AxisLayoutMath;

namespace Utilities
{
    /// <summary>
    /// Number and rectangle helpers of the chart layout.
    /// </summary>
    /// <remarks>
    /// The same helpers as fd.AxisMath, under the names this copy of the layout uses.
    /// </remarks>
    internal static class MathHelper
    {
        internal static float czn { get { return AxisMath.cpu; } }

        internal static double Add(double a, double b) { return AxisMath.Add(a, b); }

        internal static double iJdgTTEQn(double a, double b) { return AxisMath.Add(a, b); }

        internal static double Subtract(double a, double b) { return AxisMath.Subtract(a, b); }

        internal static double Difference(double a, double b) { return AxisMath.Subtract(a, b); }

        internal static double ldu6532wl(double a, double b) { return AxisMath.Subtract(a, b); }

        internal static int Ceiling(float value) { return AxisMath.CeilToInt(value); }

        internal static int T9psCURnb(double value) { return AxisMath.CeilToInt(value); }

        internal static int DuNYBLqfi(double value) { return AxisMath.DoubleToInt(value); }

        internal static int G9n8NNPJQ(float value) { return AxisMath.FloorToInt(value); }

        internal static double G9n8NNPJQ(double value) { return Math.Floor(value); }

        internal static int ConvertDoubleToInt32(double value) { return Convert.ToInt32(value); }

        internal static int Round(float value) { return AxisMath.RoundToInt(value); }

        internal static double Round(double value, int digits) { return AxisMath.Round(value, digits); }

        internal static double HTaooqeMH(double value, int digits) { return AxisMath.Round(value, digits); }

        internal static int GetDecimalDigits(double value) { return AxisMath.GetDecimals(value); }

        internal static int xL6MwJ0e0(double value) { return AxisMath.GetDecimals(value); }

        /// <summary>
        /// The most decimal places that any of the values is written with.
        /// </summary>
        internal static int GetDecimalPlaces(double[] values)
        {
            int digits = 0;
            foreach (double value in values)
                digits = Math.Max(digits, AxisMath.GetDecimals(value));
            return digits;
        }

        internal static int GetExponent(double value) { return AxisMath.GetExponent(value); }

        internal static int bUlamrWO2(float value) { return AxisMath.GetMagnitude(value); }

        internal static bool IsInvalid(Rectangle rect) { return AxisMath.IsEmptyArea(rect); }

        internal static bool IsEmpty(Rectangle rect) { return AxisMath.IsEmptyArea(rect); }

        internal static bool IsEmptyRectangle(Rectangle rect) { return AxisMath.IsEmptyArea(rect); }

        internal static bool Bu1BrvLAh(Rectangle rect) { return AxisMath.IsEmptyArea(rect); }

        internal static void MakeSquare(ref Rectangle rect) { AxisMath.NormalizeRectangle(ref rect); }

        internal static double c45xfdcPF(IList series, int pointIndex) { return AxisMath.SumAt(series, pointIndex); }

        internal static bool ZHq0kgJmR(ref double value, out double stackEnd, IList series, int seriesIndex, int pointIndex, ChartAxisModel.Axis2 axis, double sum)
        {
            return AxisMath.GetStackRange(ref value, out stackEnd, series, seriesIndex, pointIndex, axis, sum);
        }

        internal static bool TryGetStackedValue(ref double value, out double stackEnd, IList series, int seriesIndex, int pointIndex, double max, double min)
        {
            return AxisMath.vwbs8tqeS(ref value, out stackEnd, series, seriesIndex, pointIndex, max, min);
        }

        /// <summary>
        /// The PointF items of the list as an array.
        /// </summary>
        internal static PointF[] NcLUQ2fDH(ArrayList points)
        {
            return (PointF[])points.ToArray(typeof(PointF));
        }

        internal static int PdrbZCdJx(object value, int invalid) { return AxisMath.B0kM2kDSa(value, invalid); }

        internal static DateTime rGUjtJYYI(double value, bool date1904) { return AxisMath.WZKj0Af7I(value, date1904); }
    }
}
