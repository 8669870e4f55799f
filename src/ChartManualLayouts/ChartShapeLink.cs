using System.Globalization;
using Aspose.Cells.Charts;

namespace ChartManualLayouts
{
    /// <summary>
    /// The manual layout of a chart element as read from chart XML: the layout target, the four
    /// position and size modes, then left, top, width and height as fractions of the chart.
    /// </summary>
    internal class ChartShapeLink
    {
        internal string Value1;

        internal string Value2;

        internal string Value3;

        internal string Value4;

        internal string Value5;

        internal string Value6;

        internal string Value7;

        internal string Value8;

        internal string Value9;

        /// <summary>
        /// A fraction of the chart as read, in 1/4000 of the chart; null when the value is missing
        /// or not a number.
        /// </summary>
        private static int? ToChartUnits(string value)
        {
            double d;
            if (value == null || !double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return null;
            return (int)System.Math.Round(d * 4000.0);
        }

        /// <summary>
        /// Places and sizes a frame by the values that are given; a given position or size stops
        /// the frame from being placed or sized automatically.
        /// </summary>
        private void ApplyToFrame(ChartFrame frame)
        {
            if (frame == null)
                return;
            int? x = ToChartUnits(this.Value6);
            int? y = ToChartUnits(this.Value7);
            int? w = ToChartUnits(this.Value8);
            int? h = ToChartUnits(this.Value9);
            if (x.HasValue)
                frame.X = x.Value;
            if (y.HasValue)
                frame.Y = y.Value;
            if (w.HasValue && w.Value > 0)
                frame.Width = w.Value;
            if (h.HasValue && h.Value > 0)
                frame.Height = h.Value;
        }

        internal void ApplyToTitle(Chart chart, Title title)
        {
            this.ApplyToFrame(title);
        }

        internal void ApplyToDataLabels(Chart chart, DataLabels labels)
        {
            this.ApplyToFrame(labels);
        }

        internal void HjAGRvPwN(Chart chart, DataLabels labels)
        {
            this.ApplyToFrame(labels);
        }

        internal void cZc9pZm9E(Chart chart, DisplayUnitLabel label)
        {
            this.ApplyToFrame(label);
        }

        internal void ApplyLegendLayout(Chart chart, Legend legend)
        {
            this.ApplyToFrame(legend);
        }

        internal void ApplyPlotAreaLayout(Chart chart)
        {
            if (chart != null)
                this.ApplyToFrame(chart.PlotArea);
        }
    }
}
