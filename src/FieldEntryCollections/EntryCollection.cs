/*
 * Keeps a series' trendlines in the order they were added. Add builds each one bound to the shared
 * model and to this collection, the index accessors cast stored entries back, and GetSortedItems
 * returns a sorted copy.
 */
using System;
using System.Collections;
using TrendlineKinds;
using CollectionEntries;
using ChartRenderModels;
using K4Ld4pbvwoO4Bpf2Sna;
using SeriesTrendlines;

namespace FieldEntryCollections
{
    class EntryCollection : System.Collections.CollectionBase, TrendlineLists.IRecordList
    {
        ChartSeries series;
        ChartModel model;
        internal EntryCollection(ChartModel model, ChartSeries series)
        {
            this.model = model;
            this.series = series;
        }
        public ChartSeries GetTemplate() => series;
        public BaseEntry this[int index]
        {
            get => (BaseEntry)InnerList[index];
        }
        internal SeriesTrendline GetItem(int index) => (SeriesTrendline)InnerList[index];
        internal SeriesTrendline XQrNkJRlr(int index) => GetItem(index);
        internal SeriesTrendline Get(int index) => GetItem(index);
        /// <summary>
        /// The entries, in their order, as a new list.
        /// </summary>
        internal ArrayList csi() => new ArrayList(InnerList);
        /// <summary>
        /// Returns the new entry's zero-based position, so the first Add returns 0.
        /// </summary>
        public int Add(TrendlineKind type)
        {
            SeriesTrendline value = new SeriesTrendline(model, this);
            value.Type = type;
            return InnerList.Add(value);
        }
        /// <summary>
        /// Returns the live inner list, so changes made through it change this collection.
        /// </summary>
        internal System.Collections.IList GetList() => InnerList;
        public ArrayList GetSortedItems()
        {
            ArrayList items = new ArrayList();
            items.AddRange(InnerList);
            // Sorting a copy leaves the stored insertion order untouched, and EntryComparer
            // decides the order.
            EntryComparer comparer = new EntryComparer();
            items.Sort(comparer);
            return items;
        }
    }
}
