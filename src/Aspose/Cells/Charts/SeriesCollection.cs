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
        /// Gives the data labels read for a chart group to each series of the group that has no
        /// labels of its own.
        /// </summary>
        internal void cIs8ylF3q(Model.ChartGroup group, DataLabels labels)
        {
            foreach (Series series in this.InnerList)
            {
                if (series.method_28() == group && series.tw5tRgp93() == null)
                    series.DataLabels.CopyFrom(labels);
            }
        }
    }
}
