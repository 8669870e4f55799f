using System;
using System.Collections;
using CategoryLabelList = CategoryLabelLists.CategoryLabelList;
using ChartModel = ChartRenderModels.ChartModel;
using AxisGroup = SeriesAxisGroups.AxisGroup;
using ChartType2 = ChartEnums.ChartType2;
using ChartSeries = K4Ld4pbvwoO4Bpf2Sna.ChartSeries;
using SeriesItem = ChartSeriesItems.SeriesItem;
using SeriesOrderComparer = SeriesPlotOrdering.SeriesOrderComparer;
using DataPointList = DataPointLabelLists.DataPointList;

namespace ChartSeriesLists {
	
	internal class ChartSeriesList: System.Collections.CollectionBase, ItemCollections.IItemList
    {
        private ChartModel chart;

        private CategoryLabelList labels;
        private CategoryLabelList headers;
        private ArrayList primaryGroups;
        private ArrayList secondaryGroups;
        internal bool isStacked;
        internal bool isVisible;
        private ArrayList[] seriesGroups;
        private ArrayList allSeries;
        private ArrayList[] categoryGroups;

        internal ChartSeriesList(ChartModel owner)
        {
            allSeries = new System.Collections.ArrayList();
            chart = owner; labels = new CategoryLabelList(null); headers = new CategoryLabelList(null); primaryGroups = new ArrayList(); secondaryGroups = new ArrayList();
        }

        public DataPointList GetLabels() => labels;
        public DataPointList GetHeaders() => headers;
        public ArrayList GetPrimaryGroups() => primaryGroups;
        public void SetPrimaryGroups(ArrayList value) => primaryGroups=value;
        public ArrayList GetSecondaryGroups() => secondaryGroups;
        public void SetSecondaryGroups(ArrayList value) => secondaryGroups=value;
        public ArrayList[] GetSeriesGroups() => seriesGroups;
        public void SetSeriesGroups(ArrayList[] value) => seriesGroups=value;
        // The 3-D date-axis copy reads the category nodes of the primary group under this name.
        public ArrayList GetAllSeries() => GetPrimaryCategories();
        public ArrayList[] GetCategoryGroups() => categoryGroups;
        public void SetCategoryGroups(ArrayList[] value) => categoryGroups=value;

        public SeriesItem this[int index] => (ChartSeries)InnerList[index];
        internal ChartSeries GetSeriesAt(int index) => (ChartSeries)InnerList[index];
        public SeriesItem Add(ChartType2 type) {
            ChartSeries series=new ChartSeries(chart,this,type);
            // The new series gets the current Count before it is added, so that value equals the
            // index it is about to take. With two series present, it gets 2.
            series.SetColorIndex(Count); series.SetPlotOrder(Count); series.SetIndex(Count); InnerList.Add((object)series);
            return series;
        }
        internal int AddSeries(ChartSeries series)
        {
            // method_26 is called only when FDNLu3M7d returns null, so a series that already has a
            // value there keeps it.
            if(series.FDNLu3M7d()==null)series.method_26(this);
            series.method_2(chart);
            // Returns the position the series took in the inner list.
            return InnerList.Add((object)series);
        }
        /// <summary>
        /// Sorting ascending leaves the largest count last. Counts 3, 7 and 5 sort to 3, 5, 7,
        /// giving 7. At least one series is required, because with none, counts[-1] throws.
        /// </summary>
        internal int MaxPointCount() {
            ArrayList counts=new ArrayList();
            for(int i=0; i<Count; i++)counts.Add((int)this[i].Points.Count); counts.Sort(); return (int)counts[counts.Count-1];
        }
        internal ChartSeries FindFirstVisibleSeries(AxisGroup axisGroup) {
            // Searches in insertion order, so the earliest added match wins.
            foreach(ChartSeries series in this) if(series.method_29()&&series.method_21()==axisGroup)return series;
            return null;
        }
        internal int CountVisibleSeries(AxisGroup axisGroup) {
            int count=0;
            foreach(ChartSeries series in this) if(series.method_29())if(axisGroup==series.method_21())count++;
            return count;
        }
        internal ChartSeries FindSeries(AxisGroup axisGroup, ChartType2 type) {
            foreach(ChartSeries series in this) if(series.Type==type)if(axisGroup==series.method_21())return series;
            return null;
        }
        internal int CountSeries(AxisGroup axisGroup, ChartType2 type) {
            int count=0;
            foreach(ChartSeries series in this) if(series.Type==type)if(axisGroup==series.method_21())count++;
            return count;
        }
        internal ArrayList GetInnerList() => InnerList;
        internal ArrayList GetSortedSeries() {
            // Sorting a copy leaves InnerList in insertion order, which indexers and the Find and
            // Count methods depend on.
            ArrayList sorted=new ArrayList();sorted.AddRange(InnerList);
            SeriesOrderComparer comparer=new SeriesOrderComparer();
            sorted.Sort(comparer);
            return sorted;
        }
        internal IList GetSeriesByAxisAndTypes(AxisGroup axisGroup, ChartType2[] types) {
            IList sorted= GetSortedSeries(); ArrayList result=new ArrayList();
            foreach(ChartSeries series in sorted)if(series.BNfuvV6Za(types))if(series.method_21()==axisGroup)result.Add(series);
            return result;
        }
        internal ChartSeries GetNthSeries(int index, AxisGroup axisGroup, ChartType2[] types) {
            // Returns null when index is past the matches. A negative index throws instead.
            IList matches=GetSeriesByAxisAndTypes(axisGroup,types); if(matches.Count>index)return (ChartSeries)matches[index]; return null;
        }
        internal int IndexOfSeries(ChartSeries target, AxisGroup axisGroup, ChartType2[] types) {
            ArrayList matches=new ArrayList();
            // The break adds a series only once, even if its type appears more than once in types.
            foreach(ChartSeries series in this)if(series.method_21()==axisGroup){foreach(ChartType2 type in types)if(series.Type==type){matches.Add(series);break;}}
            // Sorted with the same comparer as GetSeriesByAxisAndTypes, so the returned index
            // agrees with GetNthSeries. Returns -1 when target is not among the matches.
            if(matches.Count>0){SeriesOrderComparer comparer=new SeriesOrderComparer(); matches.Sort(comparer);
            for(int i=0;i<matches.Count;i++){ChartSeries series=(ChartSeries)matches[i]; if(target.Equals(series))return i;}}
            return -1;
        }
        internal ArrayList CollectSeriesData() {
            ArrayList data=new ArrayList();
            // Reads the sorted series from chart.method_7(), not from this instance.
            ArrayList sorted=chart.method_7().GetSortedSeries();
            for(int i=0; i<sorted.Count; i++){ChartSeries series=(ChartSeries)sorted[i]; data.AddRange(series.method_11().csi());}
            return data;
        }
        internal ArrayList GetPrimaryAxisValues() {
            ArrayList values=new ArrayList();
            for(var i=0; i<InnerList.Count; i++) {var series=GetSeriesAt(i);
                // Every series goes to exactly one of the primary and secondary lists, depending
                // on PlotOnSecondAxis. Points stay in insertion order, not comparer order.
                if(!series.PlotOnSecondAxis)for(var j=0; j<series.method_11().Count; j++)values.Add(series.method_11()[j]);
            }return values;
        }
        internal ArrayList GetSecondaryAxisValues() {
            ArrayList values = new ArrayList();
            for (var i = 0; i < InnerList.Count; i++) {var series = GetSeriesAt(i); if (series.PlotOnSecondAxis) for (var j = 0; j < series.method_11().Count; j++) values.Add(series.method_11()[j]); } return values;
        }
        internal bool HasSeriesData(){var data=CollectSeriesData();if(data.Count!=0)return true;return false;}
        internal bool HasDisplayedSeries() {
            if(InnerList==null)
                return false;
            foreach (ChartSeries series in InnerList) {
                if (series.method_28())
                    return true;
            }
            return false;
        }

        // The category data of the two axis groups, as the layout builds it: the category points
        // (Trees.DataPoint) of each group and the levels above them on a multi-level axis.
        private ArrayList primaryCategories = new ArrayList();
        private ArrayList secondaryCategories = new ArrayList();
        private ArrayList[] primaryLevels;
        private ArrayList[] secondaryLevels;
        // Whether each axis group has series, so that its labels can come from their source.
        private bool hasPrimary;
        private bool hasSecondary;

        internal void Add(ChartSeries series) { AddSeries(series); }

        // The series by position.
        internal ChartSeries GetAt(int index) { return GetSeriesAt(index); }
        internal ChartSeries GetByIndex(int index) { return GetSeriesAt(index); }
        internal ChartSeries GetItem(int index) { return GetSeriesAt(index); }
        internal ChartSeries GetSeries(int index) { return GetSeriesAt(index); }
        internal bool IsEmpty() { return Count == 0; }

        /// <summary>
        /// The number of colours the series take: one each.
        /// </summary>
        internal int GetColorCount() { return Count; }

        /// <summary>
        /// The number of points of the longest series; 0 without series.
        /// </summary>
        internal int GetMaxPointCount() { return Count == 0 ? 0 : MaxPointCount(); }
        internal int GetCategoryCount() { return GetMaxPointCount(); }
        internal int IsHomogeneous() { return GetMaxPointCount(); }

        // The series as lists.
        internal IList GetDataSeries() { return InnerList; }
        internal IList GetPointLists() { return InnerList; }
        internal ArrayList GetSeriesList() { return InnerList; }
        internal ArrayList Get_SampleData() { return InnerList; }
        internal IList GetOrderedList() { return GetSortedSeries(); }

        internal ArrayList GetVisibleSeries()
        {
            ArrayList visible = new ArrayList();
            foreach (ChartSeries series in this) if (series.method_29()) visible.Add(series);
            return visible;
        }

        /// <summary>
        /// The series plotted on the primary axes, and those on the secondary axes.
        /// </summary>
        internal IList GetPrimarySeries()
        {
            ArrayList list = new ArrayList();
            foreach (ChartSeries series in this) if (!series.PlotOnSecondAxis) list.Add(series);
            return list;
        }
        internal IList GetSecondarySeries()
        {
            ArrayList list = new ArrayList();
            foreach (ChartSeries series in this) if (series.PlotOnSecondAxis) list.Add(series);
            return list;
        }
        internal IList GetPrimary() { return GetPrimarySeries(); }
        internal IList GetSecondary() { return GetSecondarySeries(); }
        internal IList GetDataValues() { return GetSecondarySeries(); }

        /// <summary>
        /// Whether any series is drawn as a line.
        /// </summary>
        internal bool HasLineSeries()
        {
            foreach (ChartSeries series in this) if (series.IsLineType()) return true;
            return false;
        }

        // Finding series by axis group and type.
        internal IList GetSeries(AxisGroup axisGroup, ChartType2[] types) { return GetSeriesByAxisAndTypes(axisGroup, types); }
        internal IList GetSeriesByAxisGroup(AxisGroup axisGroup, ChartType2[] types) { return GetSeriesByAxisAndTypes(axisGroup, types); }
        internal IList GetSeriesOfType(AxisGroup axisGroup, ChartType2[] types) { return GetSeriesByAxisAndTypes(axisGroup, types); }
        internal IList GetSeriesOfTypes(AxisGroup axisGroup, ChartType2[] types) { return GetSeriesByAxisAndTypes(axisGroup, types); }
        internal int IndexOfSeriesOfType(ChartSeries series, AxisGroup axisGroup, ChartType2[] types) { return IndexOfSeries(series, axisGroup, types); }

        // The trendlines of the series of each axis group, as the legend lists them.
        internal ArrayList GetPrimaryLegendItems() { return GetPrimaryAxisValues(); }
        internal ArrayList GetSecondaryLegendItems() { return GetSecondaryAxisValues(); }

        // Whether the axis groups have series.
        internal bool HasPrimary { get { return hasPrimary; } set { hasPrimary = value; } }
        internal bool HasCategoryValues { get { return hasPrimary; } set { hasPrimary = value; } }
        internal bool PrimaryCategoriesLinked { get { return hasPrimary; } }
        internal bool IsLoaded { get { return hasPrimary; } }
        internal bool HasLinkedCategories { get { return hasPrimary; } }
        internal bool HasSecondary { get { return hasSecondary; } set { hasSecondary = value; } }
        internal bool HasDataValues { get { return hasSecondary; } set { hasSecondary = value; } }
        internal bool SecondaryCategoriesLinked { get { return hasSecondary; } }

        // The category points of each axis group.
        internal void SetPrimaryCategories(ArrayList categories) { primaryCategories = categories ?? new ArrayList(); }
        internal void SetCategoryMaximum(ArrayList categories) { SetPrimaryCategories(categories); }
        internal void SetSecondaryCategories(ArrayList categories) { secondaryCategories = categories ?? new ArrayList(); }
        internal void SetDataMaximum(ArrayList categories) { SetSecondaryCategories(categories); }
        internal ArrayList GetPrimaryCategories() { return primaryCategories; }
        internal ArrayList GetPrimaryCategoryData() { return primaryCategories; }
        internal ArrayList GetPrimarySources() { return primaryCategories; }
        internal ArrayList GetCategoryValues() { return primaryCategories; }
        internal ArrayList GetCategories() { return primaryCategories; }
        internal ArrayList GetCategoryTitles() { return primaryCategories; }
        internal ArrayList GetSeriesItems() { return primaryCategories; }
        internal ArrayList GetPoints() { return primaryCategories; }
        internal ArrayList GetItems() { return primaryCategories; }
        internal ArrayList GetSecondaryCategories() { return secondaryCategories; }
        internal ArrayList GetSecondaryCategoryData() { return secondaryCategories; }
        internal ArrayList GetSecondaryCategoryValues() { return secondaryCategories; }
        internal ArrayList GetSecondarySources() { return secondaryCategories; }
        internal ArrayList GetCategoryItems() { return secondaryCategories; }

        /// <summary>
        /// Whether the primary categories are dates.
        /// </summary>
        internal bool HasDateCategories
        {
            get
            {
                foreach (Trees.DataPoint category in primaryCategories)
                    if (category != null && category.GetValue() is DateTime) return true;
                return false;
            }
        }

        // The levels above the categories on a multi-level category axis; null with one level.
        internal void SetPrimaryNames(ArrayList[] levels) { primaryLevels = levels; }
        internal void SetCategoryMinimum(ArrayList[] levels) { SetPrimaryNames(levels); }
        internal void SetSecondaryNames(ArrayList[] levels) { secondaryLevels = levels; }
        internal void SetDataMinimum(ArrayList[] levels) { SetSecondaryNames(levels); }
        internal ArrayList[] GetPrimaryCategoryLevels() { return primaryLevels; }
        internal ArrayList[] GetCategoryLevels() { return primaryLevels; }
        internal ArrayList[] GetSeriesCategoryTitles() { return primaryLevels; }
        internal ArrayList[] GetPointGroups() { return primaryLevels; }
        internal ArrayList[] GetSecondaryCategoryLevels() { return secondaryLevels; }
        internal ArrayList[] GetSeriesCategories() { return secondaryLevels; }

        /// <summary>
        /// Clears the drawn mark of the primary (series) or the secondary (category) category
        /// points, once their labels have been read.
        /// </summary>
        internal void ResetSeriesItems() { ResetItems(primaryCategories); }
        internal void ResetCategoryItems() { ResetItems(secondaryCategories); }

        private static void ResetItems(ArrayList items)
        {
            foreach (Trees.DataPoint item in items)
                if (item != null) item.SetVisible(false);
        }
    }
}
