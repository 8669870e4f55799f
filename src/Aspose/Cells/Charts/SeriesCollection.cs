using System.Collections;
using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents the collection of a chart's series.
    /// </summary>
    [ComVisible(true)]
    public class SeriesCollection : CollectionBase
    {
        private Chart chart;

        private string categoryData;

        internal SeriesCollection(Chart chart)
        {
            this.chart = chart;
        }

        internal Chart GetChart()
        {
            return this.chart;
        }

        internal Chart tw5tRgp93()
        {
            return this.chart;
        }

        /// <summary>
        /// The series at the index; an index outside 0 to Count - 1 throws.
        /// </summary>
        public Series this[int index]
        {
            get { return (Series)this.InnerList[index]; }
        }

        /// <summary>
        /// The categories every series takes when it has none of its own.
        /// </summary>
        public string CategoryData
        {
            get { return this.categoryData; }
            set { this.categoryData = value; }
        }

        internal int AddSeries(Series series)
        {
            return this.InnerList.Add(series);
        }

        /// <summary>
        /// Adds a series for each column of the area, or for each row where isVertical is false,
        /// made as the chart importer makes its series: of the chart's type, in the chart's group
        /// of that type, taking the values of its column or row. The area is written as
        /// "Sheet1!$A$1:$B$3", or without a sheet for the chart's own sheet. Returns the index of
        /// the first series added.
        /// </summary>
        public int Add(string area, bool isVertical)
        {
            string text = area.Trim().TrimStart('=');
            int bang = text.LastIndexOf('!');
            string sheet = bang < 0 ? "" : text.Substring(0, bang + 1);
            string[] ends = text.Substring(bang + 1).Split(':');
            int startRow, startColumn, endRow, endColumn;
            CellsHelper.CellNameToIndex(ends[0], out startRow, out startColumn);
            CellsHelper.CellNameToIndex(ends[ends.Length - 1], out endRow, out endColumn);
            int first = this.Count;
            int count = isVertical ? endColumn - startColumn + 1 : endRow - startRow + 1;
            for (int i = 0; i < count; i++)
            {
                Series series = new Series(this.chart.GetWorksheets(), this, this.Count);
                for (int g = 0; g < this.chart.GetChartGroups().Count; g++)
                {
                    if (this.chart.GetChartGroups().GetGroup(g).GetChartType() == this.chart.Type && !this.chart.GetChartGroups().GetGroup(g).IsSecondaryAxis())
                        series.SetChartGroup(this.chart.GetChartGroups().GetGroup(g));
                }
                if (series.GetChartGroup() == null)
                {
                    Model.ChartGroup group = new Model.ChartGroup(this.chart.GetChartGroups(), this.chart.Type, false);
                    this.chart.GetChartGroups().AddGroup(group);
                    series.SetChartGroup(group);
                }
                series.Type = this.chart.Type;
                series.Values = isVertical
                    ? "=" + sheet + CellsHelper.CellIndexToName(startRow, startColumn + i) + ":" + CellsHelper.CellIndexToName(endRow, startColumn + i)
                    : "=" + sheet + CellsHelper.CellIndexToName(startRow + i, startColumn) + ":" + CellsHelper.CellIndexToName(startRow + i, endColumn);
                this.AddSeries(series);
            }
            return first;
        }

        /// <summary>
        /// Gives the data labels read for a chart group to each series of the group that has no
        /// labels of its own.
        /// </summary>
        internal void cIs8ylF3q(Model.ChartGroup group, DataLabels labels)
        {
            foreach (Series series in this.InnerList)
            {
                if (series.GetChartGroup() == group && series.tw5tRgp93() == null)
                    series.DataLabels.CopyFrom(labels);
            }
        }
    }
}
