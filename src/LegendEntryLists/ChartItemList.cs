using System.Collections;
using LegendEntryItems;
using LegendEntrySources;

namespace LegendEntryLists
{
    /// <summary>
    /// The entries of the legend or of the data table.
    /// </summary>
    internal class ChartItemList : CollectionBase
    {
        internal void Add(ChartLegendEntry item) { InnerList.Add(item); }
        internal void Mo2NBLa3m(ChartLegendEntry item) { InnerList.Add(item); }

        internal void Insert(int position, ChartLegendEntry item) { InnerList.Insert(position, item); }
        internal void cqw(int position, ChartLegendEntry item) { InnerList.Insert(position, item); }

        /// <summary>
        /// The entry at the position in the list.
        /// </summary>
        internal ChartLegendEntry GetAt(int position) { return (ChartLegendEntry)InnerList[position]; }
        internal ChartLegendEntry wddLJiAJv(int position) { return GetAt(position); }
        internal ChartLegendEntry fVuKor3XA(int position) { return GetAt(position); }

        /// <summary>
        /// The entry with the index (the series position, or past the series the trendline
        /// index), or null.
        /// </summary>
        internal ChartLegendEntry FindByIndex(int index)
        {
            foreach (ChartLegendEntry item in InnerList)
            {
                if (item.GetIndex() == index)
                {
                    return item;
                }
            }
            return null;
        }

        internal ChartLegendEntry cqu(int index) { return FindByIndex(index); }

        /// <summary>
        /// The number of entries that are shown (not deleted).
        /// </summary>
        internal int method_0()
        {
            int count = 0;
            foreach (ChartLegendEntry item in InnerList)
            {
                if (!item.IsDeleted)
                {
                    count++;
                }
            }
            return count;
        }

        internal int method_1() { return method_0(); }

        /// <summary>
        /// Whether a shown entry draws a line as its key: a trendline, or a series drawn as lines.
        /// </summary>
        internal bool method_6()
        {
            foreach (ChartLegendEntry item in InnerList)
            {
                if (item.IsDeleted)
                {
                    continue;
                }
                if (item.GetSource() == LegendEntrySource.Trendline || (item.method_0() != null && item.method_0().method_26()))
                {
                    return true;
                }
            }
            return false;
        }

        internal bool method_5() { return method_6(); }

        /// <summary>
        /// The shown entries in the order they are drawn: reversed when they stand one under
        /// another and the chart asks for it (stacked horizontal bars list their series bottom
        /// up).
        /// </summary>
        internal ArrayList fh9ZDJdd9(bool vertical, bool reverse)
        {
            ArrayList shown = new ArrayList();
            foreach (ChartLegendEntry item in InnerList)
            {
                if (!item.IsDeleted)
                {
                    shown.Add(item);
                }
            }
            if (vertical && reverse)
            {
                shown.Reverse();
            }
            return shown;
        }

        internal ArrayList VdRu2fX6h(bool vertical, bool reverse) { return fh9ZDJdd9(vertical, reverse); }
    }
}
