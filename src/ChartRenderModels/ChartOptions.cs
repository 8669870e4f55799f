namespace ChartRenderModels
{
    /// <summary>
    /// The drawing options of a chart: whether its text is anti-aliased, whether its axis labels
    /// are hidden and whether it is drawn in 3-D. The chart hands the same options out as its
    /// options, text settings, axis settings and 3-D style.
    /// </summary>
    internal class ChartOptions
    {
        private ChartModel chart;

        /// <summary>
        /// Whether the tick labels of every axis are left out.
        /// </summary>
        internal bool AxisLabelsHidden;

        internal ChartOptions(ChartModel chart)
        {
            this.chart = chart;
        }

        internal ChartOptions GetTextSettings() { return this; }

        /// <summary>
        /// Whether text is drawn anti-aliased: as the chart area's font asks.
        /// </summary>
        internal bool IsAntiAliasEnabled()
        {
            return chart.GetChartArea() != null && chart.GetChartArea().GetFont() != null && chart.GetChartArea().GetFont().IsAntiAliased();
        }

        internal bool LabelsHidden() { return AxisLabelsHidden; }

        internal bool IsHidden() { return AxisLabelsHidden; }

        internal bool HidesAxisLabels() { return AxisLabelsHidden; }

        internal ChartOptions GetEnable3D() { return this; }

        /// <summary>
        /// Whether the chart is drawn in 3-D.
        /// </summary>
        internal bool IsEnabled() { return chart.Is3D(); }
    }
}
