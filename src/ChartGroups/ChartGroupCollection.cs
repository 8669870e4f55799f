namespace ChartGroups
{
    /// <summary>
    /// The chart groups of a chart: its series, grouped by chart type and axis group.
    /// </summary>
    internal class ChartGroupCollection : System.Collections.CollectionBase
    {
        private readonly Aspose.Cells.Charts.Chart chart;

        internal ChartGroupCollection(Aspose.Cells.Charts.Chart chart)
        {
            this.chart = chart;
        }

        /// <summary>
        /// The chart that the groups belong to.
        /// </summary>
        internal Aspose.Cells.Charts.Chart GetChart()
        {
            return chart;
        }

        internal int AddGroup(Model.ChartGroup group)
        {
            InnerList.Add(group);
            return Count - 1;
        }

        internal Model.ChartGroup GetGroup(int index)
        {
            return (Model.ChartGroup)InnerList[index];
        }

    }
}
