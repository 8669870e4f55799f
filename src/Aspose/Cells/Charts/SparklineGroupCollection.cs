using System.Collections;
using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// The sparkline groups of a worksheet.
    /// </summary>
    [ComVisible(true)]
    public class SparklineGroupCollection : CollectionBase
    {
        private Worksheet worksheet;

        internal SparklineGroupCollection(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public SparklineGroup this[int index]
        {
            get { return (SparklineGroup)InnerList[index]; }
        }

        internal Worksheet GetWorksheet()
        {
            return worksheet;
        }

        /// <summary>
        /// Drops the groups that hold no sparkline, so that only groups with content are written.
        /// </summary>
        internal void Normalize()
        {
            for (int i = InnerList.Count - 1; i >= 0; i--)
            {
                if (((SparklineGroup)InnerList[i]).SparklineCollection.Count == 0)
                    InnerList.RemoveAt(i);
            }
        }
    }
}
