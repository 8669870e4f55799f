using ChartEnums;
using Charting9;
using NNyw46GLYRRjSoT50RS;
using v9nHdikWTV42FAhiJbO;

namespace K4Ld4pbvwoO4Bpf2Sna
{
    /// <summary>
    /// One series of a chart: its chart type, its points and their formats.
    /// </summary>
    internal class ChartSeries : SeriesItem
    {
        /// <summary>
        /// A series belongs to a chart and, once added, to one of its series collections; the layout
        /// also builds stand-alone series with no collection.
        /// </summary>
        internal ChartSeries(ChartModel chart, SeriesCollection2 collection, ChartType2 type)
        {
        }
    }
}
