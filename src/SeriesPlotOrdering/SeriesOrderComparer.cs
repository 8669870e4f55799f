namespace SeriesPlotOrdering
{
    /// <summary>
    /// Sorts series into the order in which they are plotted: by plot order, then by index.
    /// </summary>
    internal class SeriesOrderComparer : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            K4Ld4pbvwoO4Bpf2Sna.ChartSeries first = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)x;
            K4Ld4pbvwoO4Bpf2Sna.ChartSeries second = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)y;
            int order = first.GetPlotOrder().CompareTo(second.GetPlotOrder());
            return order != 0 ? order : first.GetIndex().CompareTo(second.GetIndex());
        }
    }
}
