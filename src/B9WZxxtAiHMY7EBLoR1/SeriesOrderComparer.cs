using System.Collections;

namespace B9WZxxtAiHMY7EBLoR1
{
    /// <summary>
    /// Sorts series into the order in which they are plotted.
    /// </summary>
    internal class SeriesOrderComparer : IComparer
    {
        /// <summary>
        /// Compares two chart series by their plot order.
        /// </summary>
        public int Compare(object x, object y)
        {
            K4Ld4pbvwoO4Bpf2Sna.ChartSeries first = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)x;
            K4Ld4pbvwoO4Bpf2Sna.ChartSeries second = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)y;
            return first.GetPlotOrder().CompareTo(second.GetPlotOrder());
        }
    }
}
