/*
 * Stores cell entries in the order they are added and reads them back by index, either as
 * CellEntry or as ChartModel.
 */
using SeriesItemEntries;
namespace Charting.Series {
    /// <summary>
    /// Holds a list of cell entries.
    /// </summary>
    internal class SeriesCollection : System.Collections.CollectionBase,
        global::Collections.IEntryList {

        public CellEntry this[int index] {
            get { return (CellEntry)this.InnerList[index]; }
        }

        internal ChartRenderModels.ChartModel GetChartAt(int index) {
            // This throws for an index outside the list, or for an entry that is not a ChartModel.
            return (ChartRenderModels.ChartModel)this.InnerList[index];
        }

        public void Add(CellEntry entry) {
            this.InnerList.Add(entry);
        }

        // constructor
        public SeriesCollection() {
        }
    }
}
