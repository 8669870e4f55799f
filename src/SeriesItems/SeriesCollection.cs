using System.Collections;
using Collections;

namespace SeriesItems
{
    /// <summary>
    /// The collection of <see cref="SeriesItemEntries.CellEntry"/> entities
    /// </summary>
    internal class SeriesCollection : CollectionBase, IEntryList
    {
        // Properties
        public SeriesItemEntries.CellEntry this[int index]
        {
            get
            {
                return (((SeriesItemEntries.CellEntry) base.InnerList[index]));
            }
        }

        // Methods
        internal ChartRenderModels.ChartModel GetSeries(int index)
        {
            // The indexer reads the same list as CellEntry. This cast throws unless the stored
            // item is a ChartModel.
            return (((ChartRenderModels.ChartModel)base.InnerList[index]));
        }

        /// <summary>
        /// Adds the specified value to the collection
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public void Add(SeriesItemEntries.CellEntry value)
        {
            // There is no null or duplicate check. Items keep insertion order.
            base.InnerList.Add(value);
        }

        public SeriesCollection()
        {
        }
    }
}
