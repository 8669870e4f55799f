using System;
using System.Collections;
using Axis = swGyZqmpOwGUNZEk4vG.Axis;
using ChartModel = v9nHdikWTV42FAhiJbO.ChartModel;
using AxisGroup = YKdWQntT39IrhIASq5X.AxisGroup;
using ChartType2 = ChartEnums.ChartType2;
using ChartSeries = K4Ld4pbvwoO4Bpf2Sna.ChartSeries;
using SeriesItem = NNyw46GLYRRjSoT50RS.SeriesItem;
using SeriesOrderComparer = B9WZxxtAiHMY7EBLoR1.SeriesOrderComparer;
using DataPointList = Items2.DataPointList;

namespace Charting9 {
	
	internal class SeriesCollection2: System.Collections.CollectionBase, ItemCollections.IItemList
    {
        private ChartModel chart;

        private Axis labels;
        private Axis headers;
        private ArrayList primaryGroups;
        private ArrayList secondaryGroups;
        internal bool isStacked;
        internal bool isVisible;
        private ArrayList[] seriesGroups;
        private ArrayList allSeries;
        private ArrayList[] categoryGroups;

        internal SeriesCollection2(ChartModel owner)
        {
            allSeries = new System.Collections.ArrayList();
            chart = owner; labels = new Axis(null); headers = new Axis(null); primaryGroups = new ArrayList(); secondaryGroups = new ArrayList();
        }

        public DataPointList GetLabels() => labels;
        public DataPointList GetHeaders() => headers;
        public ArrayList GetPrimaryGroups() => primaryGroups;
        public void SetPrimaryGroups(ArrayList value) => primaryGroups=value;
        public ArrayList GetSecondaryGroups() => secondaryGroups;
        public void SetSecondaryGroups(ArrayList value) => secondaryGroups=value;
        public ArrayList[] GetSeriesGroups() => seriesGroups;
        public void SetSeriesGroups(ArrayList[] value) => seriesGroups=value;
        public ArrayList GetAllSeries() => allSeries;
        public ArrayList[] GetCategoryGroups() => categoryGroups;
        public void SetCategoryGroups(ArrayList[] value) => categoryGroups=value;

        public SeriesItem this[int index] => (ChartSeries)InnerList[index];
        internal ChartSeries GetSeriesAt(int index) => (ChartSeries)InnerList[index];
        public SeriesItem Add(ChartType2 type) {
            ChartSeries series=new ChartSeries(chart,this,type);
            // The new series gets the current Count before it is added, so that value equals the
            // index it is about to take. With two series present, it gets 2.
            series.imethod_8(Count); series.imethod_1(Count); series.imethod_0(Count); InnerList.Add((object)series);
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
    }
}
