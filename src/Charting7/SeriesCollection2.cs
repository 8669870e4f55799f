namespace Charting7
{
    /// <summary>
    /// The chart groups of a chart: its series, grouped by chart type and axis group.
    /// </summary>
    internal class SeriesCollection2 : System.Collections.CollectionBase
    {
        internal Model.ChartGroup GetGroup(int index)
        {
            return (Model.ChartGroup)InnerList[index];
        }
    }
}
