using ChartMarkerStyles;
using Charting.DataLabels;
using DataPointFormatting;
using ChartLineFormats;
using ChartRenderModels;

namespace DataPointMarkers
{
    /// <summary>
    /// The marker of a data point or of a legend key.
    /// </summary>
    /// <remarks>
    /// Its style, its size in points, the fill inside it and the border around it.
    /// </remarks>
    internal class DataPointMarker
    {
        private ChartModel chart;

        private DataPointFormat fill;

        private ChartLineFormat border;

        internal DataPointMarker(ChartModel chart, object owner)
        {
            this.chart = chart;
            fill = new DataPointFormat(chart, owner, FillKind.DataPoint);
            border = new ChartLineFormat(chart);
            MarkerStyle = MarkerStyle.None;
            MarkerSize = 5;
        }

        internal MarkerStyle MarkerStyle { get; set; }

        internal int MarkerSize { get; set; }

        internal void SetStyle(MarkerStyle style) { MarkerStyle = style; }

        internal void SetSize(int size) { MarkerSize = size; }

        internal DataPointFormat GetFill() { return fill; }

        internal DataPointFormat method_0() { return fill; }

        internal ChartLineFormat GetBorder() { return border; }

        internal ChartLineFormat method_1() { return border; }

        /// <summary>
        /// Whether a marker is drawn at all.
        /// </summary>
        internal bool IsVisible() { return MarkerStyle != MarkerStyle.None; }

        internal bool dag() { return IsVisible(); }

        /// <summary>
        /// Draws the marker centred on the point, at the given size in pixels.
        /// </summary>
        internal void EkUTeF2tJ(float x, float y, float size)
        {
            LabelPlacer.DrawMarker(chart.GetRenderContext(), x, y, this, size, true);
        }

        /// <summary>
        /// Whether another marker looks the same: same style, size and colours.
        /// </summary>
        internal bool crn(DataPointMarker other)
        {
            return other != null && MarkerStyle == other.MarkerStyle && MarkerSize == other.MarkerSize
                && fill.ForegroundColor == other.fill.ForegroundColor && border.Color == other.border.Color;
        }

        internal bool dah(DataPointMarker other) { return crn(other); }
    }
}
