using System.Collections;
using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents the entries of a chart legend.
    /// </summary>
    [ComVisible(true)]
    public class LegendEntryCollection : CollectionBase
    {
        private Legend legend;

        internal LegendEntryCollection(Legend legend)
        {
            this.legend = legend;
        }

        internal Legend GetLegend()
        {
            return this.legend;
        }

        /// <summary>
        /// The entry with the given legend index, made and added when the legend has none yet.
        /// </summary>
        public LegendEntry this[int index]
        {
            get
            {
                LegendEntry entry = this.l6hNKvHmf(index);
                if (entry == null)
                {
                    entry = new LegendEntry(this.legend, index);
                    this.InnerList.Add(entry);
                }
                return entry;
            }
        }

        /// <summary>
        /// The entry with the given legend index, or null.
        /// </summary>
        internal LegendEntry l6hNKvHmf(int index)
        {
            foreach (LegendEntry entry in this.InnerList)
            {
                if (entry.IHJmLMjxG() == index)
                    return entry;
            }
            return null;
        }
    }
}
