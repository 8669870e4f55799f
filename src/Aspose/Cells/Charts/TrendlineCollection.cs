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
        /// <summary>
        /// The trend line at the index; an index outside 0 to Count - 1 throws.
        /// </summary>
        public Trendline this[int index]
        {
            get { return (Trendline) this.InnerList[index]; }
        }
    }
}
