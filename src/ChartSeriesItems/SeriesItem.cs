using ChartEnums;
using SeriesDataPoints;

namespace ChartSeriesItems
{
    /// <summary>
    /// A series as the series collections hand it out.
    /// </summary>
    internal interface SeriesItem
    {
        DataPointCollection Points { get; }

        ChartType2 Type { get; set; }

        bool PlotOnSecondAxis { get; }

        /// <summary>
        /// Sets the series' index.
        /// </summary>
        void SetIndex(int value);

        /// <summary>
        /// Sets the series' plot order.
        /// </summary>
        void SetPlotOrder(int value);

        /// <summary>
        /// Sets the series' colour slot.
        /// </summary>
        void SetColorIndex(int value);
    }
}
