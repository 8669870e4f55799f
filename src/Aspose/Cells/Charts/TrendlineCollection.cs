using System.Collections;
using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents the trend lines of a series.
    /// </summary>
    [ComVisible(true)]
    public class TrendlineCollection : CollectionBase
    {
        private Series series;

        internal TrendlineCollection(Series series)
        {
            this.series = series;
        }

        /// <summary>
        /// The trend line at the index; an index outside 0 to Count - 1 throws.
        /// </summary>
        public Trendline this[int index]
        {
            get { return (Trendline) this.InnerList[index]; }
        }

        /// <summary>
        /// Adds a trend line that was read.
        /// </summary>
        internal void MKWZeekNU(Trendline trendline)
        {
            this.InnerList.Add(trendline);
        }
    }
}
