using System;
using System.Collections;
using System.Drawing;
using ErrorBarEnds;
using ChartLineFormats;
using ChartRenderModels;

namespace SeriesErrorBars
{
    /// <summary>
    /// The error bars of a series.
    /// </summary>
    /// <remarks>
    /// A line format with the kind of the bars, their fixed amount and, for custom bars, the minus
    /// and plus value of each point. The renderers work out each bar's two arms in pixels and have
    /// it drawn at the point: an X error bar across, a Y error bar up and down.
    /// </remarks>
    internal class SeriesErrorBar : ChartLineFormat
    {
        private bool isXBar;

        private ArrayList minusValues = new ArrayList();

        private ArrayList plusValues = new ArrayList();

        internal SeriesErrorBar(ChartModel chart, bool isXBar) : base(chart)
        {
            this.isXBar = isXBar;
            Type = ErrorBarKinds.ErrorBarKind.FixedValue;
            DisplayType = ErrorBarEndKind.None;
        }

        internal ErrorBarKinds.ErrorBarKind Type { get; set; }

        internal ErrorBarEndKind DisplayType { get; set; }

        /// <summary>
        /// The fixed length, or the percentage of the point's value.
        /// </summary>
        internal double Amount { get; set; }

        /// <summary>
        /// The minus and plus lengths of custom bars, one for each point.
        /// </summary>
        internal IList MinusValue { get { return minusValues; } }

        internal IList PlusValue { get { return plusValues; } }

        /// <summary>
        /// A custom length as a number: a value that is not a number counts as zero.
        /// </summary>
        internal double ToDouble(object value)
        {
            if (value == null)
                return 0d;
            if (value is string)
            {
                double parsed;
                return double.TryParse((string)value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out parsed) ? parsed : 0d;
            }
            try
            {
                return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (InvalidCastException)
            {
                return 0d;
            }
        }

        internal double GetValue(object value) { return ToDouble(value); }

        internal double ResolveValue(object value) { return ToDouble(value); }

        internal double GetNormalizeValue(object value) { return ToDouble(value); }

        internal double DJrZOS3qk(object value) { return ToDouble(value); }

        internal double dbe(object value) { return ToDouble(value); }

        /// <summary>
        /// Draws the bar of one point: the minus arm goes left (X) or down (Y) from the point, the
        /// plus arm right or up, each as the display type asks.
        /// </summary>
        internal void Draw(PointF origin, float minusLength, float plusLength)
        {
            if (!IsVisible() || DisplayType == ErrorBarEndKind.None)
                return;
            bool minus = DisplayType == ErrorBarEndKind.Both || DisplayType == ErrorBarEndKind.Minus;
            bool plus = DisplayType == ErrorBarEndKind.Both || DisplayType == ErrorBarEndKind.Plus;
            if (isXBar)
            {
                if (minus)
                    DrawLine(origin.X, origin.Y, origin.X - minusLength, origin.Y);
                if (plus)
                    DrawLine(origin.X, origin.Y, origin.X + plusLength, origin.Y);
            }
            else
            {
                if (minus)
                    DrawLine(origin.X, origin.Y, origin.X, origin.Y + minusLength);
                if (plus)
                    DrawLine(origin.X, origin.Y, origin.X, origin.Y - plusLength);
            }
        }

        internal void csa(PointF origin, float minusLength, float plusLength) { Draw(origin, minusLength, plusLength); }

        internal void dbd(PointF origin, float minusLength, float plusLength) { Draw(origin, minusLength, plusLength); }

        internal void AddBar(PointF origin, float minusLength, float plusLength) { Draw(origin, minusLength, plusLength); }

        internal void AddPoint(PointF origin, float minusLength, float plusLength) { Draw(origin, minusLength, plusLength); }

        internal void SetPosition(PointF origin, float minusLength, float plusLength) { Draw(origin, minusLength, plusLength); }

        internal void SetSize(PointF origin, float minusLength, float plusLength) { Draw(origin, minusLength, plusLength); }
    }
}
