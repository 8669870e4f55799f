/*
 * Keeps per-point formatting records for one series in a list sorted by ascending PointIndex. The
 * list holds only points that have been asked for or added, not one per data value. Lookups first
 * try the shortcut where list position equals point index, then fall back to a recursive range
 * search. The creating search inserts a new ChartPoint where the order requires it, while the
 * finding search returns a match or null. Count is worked out from the series' value cells rather
 * than the stored list, and TrimToCount uses it to cut stored entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace Aspose.Cells.Charts
{
    ///<summary>
    ///Represents a collection of Aspose.Cells.Charts.Chartpoint objects.
    ///</summary>
    [ComVisible(true)]
    public class ChartPointCollection
    {
        /// <summary>
        /// The lookup and insert methods below keep this list ordered by ascending PointIndex with
        /// one entry per index, and their range searches depend on that order.
        /// </summary>
        internal ArrayList Points;
        /// <summary>
        /// Owning series: every new point is created against it, and Count reads its value source
        /// and chart settings.
        /// </summary>
        private Series series;
        internal ChartPointCollection(Series series)
        {
            this.series = series;
            Points = new ArrayList();
        }
        
        ///<summary>
        ///Gets an enumerator that iterates through ChartPointCollection.
        ///</summary>
        public IEnumerator GetEnumerator() => Points.GetEnumerator();
        
        ///<summary>
        ///Clears the collection of all ChartPoint instances.
        ///</summary>
        public void Clear() => Points.Clear();
        
        ///<summary>
        ///Removes the ChartPoint object at the specified index.
        ///</summary>
        ///<param name="index">The index of the item to remove. This is a zero-based index.</param>
        public void RemoveAt(int index)
        {
            // Matches on PointIndex, not list position, so RemoveAt(3) removes the stored point
            // for data point 3 wherever it sits; if no stored point has that index, nothing
            // happens.
            for (int i = 0; i < Points.Count; i++)
            {
                ChartPoint point = (ChartPoint)(Points[i]);
                if (point.PointIndex == index)
                {
                    Points.RemoveAt(i);
                    return;
                }
            }
        }
        
        ///<summary>
        ///Gets count of Aspose.Cells.Charts.Chartpoint objects in the collection.
        ///</summary>
        public int Count
        {
            get
            {
                // Derived from the series' value cells, not from Points, so with no value source
                // the count is 0 even when points are stored.
                int num = 0;
                if (this.series.GetValueSource() != null)
                {
                    bool having_default_format = false;
                    ArrayList seriesPoint =
                        this.series.GetValueSource().
                        GetCells(true, this.series.GetSeriesCollection().GetChart().GetPlotSettings(),
                        ref having_default_format);
                    // Starts from the number of cells the value source yields for the chart's plot
                    // settings.
                    num += seriesPoint.Count;
                    // When only visible cells are plotted, each hidden cell is subtracted, e.g. 10
                    // cells with 2 hidden give 8.
                    if (this.series.GetSeriesCollection().GetChart().
                        PlotVisibleCells)
                    {
                        for (int i = 0; i < seriesPoint.Count; i++)
                        {
                            PlotCell p = (PlotCell)seriesPoint[i];
                            if (!p.IsVisible)
                                num--;
                        }
                    }
                    // Pie-of-pie and bar-of-pie series count one more point, so the 8 above
                    // becomes 9.
                    if (this.series.Type == ChartType.PiePie || this.series.Type == ChartType.PieBar)
                        num++;
                }
                return num;
            }
        }
        
        ///<summary>
        ///Gets the Aspose.Cells.Charts.Chartpoint at the specified index.
        ///</summary>
        public ChartPoint this[int index]
        {
            get
            {
                bool add;
                ChartPoint point = GetPoint(index, out add);
                // A newly created point takes a copy of the series' shape properties, but only
                // when the series already has some; an existing stored point is returned
                // unchanged.
                if (add && this.series.GetExistingShapeProperties() != null)
                    point.ShapeProperties.CopyProperties(this.series.ShapeProperties);
                return point;
            }
        }
        /// <summary>
        /// Walks to the first entry whose index is not smaller: replaces it on an equal index,
        /// inserts before it on a larger one, and appends when all stored indexes are smaller. With
        /// indexes 1,4,7, a point with index 5 goes in at position 2.
        /// </summary>
        internal void AddOrUpdate(ChartPoint point)
        {
            int i = 0;
            for (; i < Points.Count; i++)
            {
                ChartPoint p = (ChartPoint)(Points[i]);
                if (p.PointIndex > point.PointIndex)
                {
                    Points.Insert(i, point);
                    return;
                }
                if (p.PointIndex == point.PointIndex)
                {
                    Points[i] = point;
                    return;
                }
            }
            Points.Add(point);
        }
        /// <summary>
        /// Returns the stored point for an index or inserts a new one, without the shape-property
        /// copy the indexer performs.
        /// </summary>
        internal ChartPoint GetOrCreatePoint(int index)
        {
            bool add;
            return GetPoint(index, out add);
        }
        private ChartPoint GetPoint(int index, out bool add)
        {
            // Stays true unless an existing point is found, so callers can tell a new point from a
            // stored one.
            add = true;
            if (Points.Count == 0)
            {
                ChartPoint point1 = new ChartPoint(this.series, index);
                Points.Add(point1);
                return point1;
            }
            // When points 0..n are all stored, position equals PointIndex, so Points[index] is
            // checked first; with indexes 0,1,2 a request for 2 is answered here.
            if (Points.Count > index)
            {
                ChartPoint p = (ChartPoint)(Points[index]);
                if (index == p.PointIndex)
                {
                    add = false;
                    return p;
                }
            }
            // Otherwise search the whole list.
            return GetPoint2(index, 0, Points.Count - 1, out add);
        }
        /// <summary>
        /// Recursively searches Points[start..end2] for index and, when nothing matches, inserts a
        /// new ChartPoint at the position that keeps the list sorted.
        /// </summary>
        private ChartPoint GetPoint2(int index, int start, int end2, out bool add)
        {
            ChartPoint p;
            int m;
            add = true;
            // Single-entry range: a larger index goes after the entry, an equal one returns it, a
            // smaller one goes before it.
            if (end2 - start == 0)
            {
                ChartPoint point = (ChartPoint)(Points[start]);
                if (index > point.PointIndex)
                {
                    p = new ChartPoint(this.series, index);
                    // Appends when end2 is the last position, otherwise inserts just after end2.
                    if (end2 == (Points.Count - 1))
                        Points.Add(p);
                    else
                        Points.Insert(end2 + 1, p);
                    return p;
                }
                else if (index == point.PointIndex)
                {
                    add = false;
                    return point;
                }
                p = new ChartPoint(this.series, index);
                Points.Insert(start, p);
                return p;
            }
            // Two-entry range: the index can fall after p5, equal p5, fall between the two
            // (inserted at end2, pushing p5 back), equal p4, or fall before p4.
            if (end2 - start == 1)
            {
                ChartPoint p4 = (ChartPoint)(Points[start]);
                ChartPoint p5 = (ChartPoint)(Points[end2]);
                if (index > p5.PointIndex)
                {
                    p = new ChartPoint(this.series, index);
                    if (end2 == (Points.Count - 1))
                        Points.Add(p);
                    else
                        Points.Insert(end2 + 1, p);
                    return p;
                }
                else if (index == p5.PointIndex)
                {
                    add = false;
                    return p5;
                }
                if (index > p4.PointIndex && index < p5.PointIndex)
                {
                    p = new ChartPoint(this.series, index);
                    Points.Insert(end2, p);
                    return p;
                }
                else if (index == p4.PointIndex)
                {
                    add = false;
                    return p4;
                }
                p = new ChartPoint(this.series, index);
                Points.Insert(start, p);
                return p;
            }
            // Three or more entries: both ends are compared first, then the midpoint.
            ChartPoint p1 = (ChartPoint)(Points[start]);
            ChartPoint p2 = (ChartPoint)(Points[end2]);
            if (index > p2.PointIndex)
            {
                ChartPoint point1 = new ChartPoint(this.series, index);
                if (end2 == (Points.Count - 1))
                    Points.Add(point1);
                else
                    Points.Insert(end2 + 1, point1);
                return point1;
            }
            if (index == p2.PointIndex)
            {
                add = false;
                return p2;
            }
            if (index > p1.PointIndex && index < p2.PointIndex)
            {
                // E.g. start 0 and end2 4 give m = 2.
                m = (end2 + start) / 2;
                ChartPoint p3 = (ChartPoint)(Points[m]);
                if (index > p3.PointIndex)
                {
                    // A midpoint next to end2 leaves no entry between them, so the new point is
                    // inserted at end2 without recursing.
                    if ((end2 - m) == 1)
                    {
                        ChartPoint point1 = new ChartPoint(this.series, index);
                        Points.Insert(end2, point1);
                        return point1;
                    }
                    // Both ends were already compared, so the range shrinks to m+1..end2-1. With
                    // indexes 0,3,5,8,10 and a request for 6: m = 2 (index 5), recursion on 3..3
                    // finds 8, and 6 is inserted at position 3.
                    return GetPoint2(index, m + 1, end2 - 1, out add);
                }
                else if (index == p3.PointIndex)
                {
                    add = false;
                    return p3;
                }
                // Mirror of the upper case: a midpoint right after start means the new point
                // belongs at m.
                if ((m - start) == 1)
                {
                    ChartPoint point1 = new ChartPoint(this.series, index);
                    Points.Insert(m, point1);
                    return point1;
                }
                return GetPoint2(index, start + 1, m - 1, out add);
            }
            // Reached when index is not above p1: an equal index returns p1, a smaller one is
            // inserted at start.
            if (index == p1.PointIndex)
            {
                add = false;
                return p1;
            }
            p = new ChartPoint(this.series, index);
            Points.Insert(start, p);
            return p;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal int GetPointCount() => Points.Count;
        /// <summary>
        /// Same lookup as GetPoint but read-only, returning null instead of inserting when no
        /// stored point has the index.
        /// </summary>
        internal ChartPoint FindPoint(int index)
        {
            if (Points.Count == 0)
                return null;
            if (Points.Count > index)
            {
                ChartPoint p = (ChartPoint)(Points[index]);
                if (p.PointIndex == index)
                    return p;
            }
            return FindPointInRange(index, 0, Points.Count - 1);
        }
        /// <summary>
        /// Follows the same range splitting as GetPoint2, returning null wherever GetPoint2 would
        /// insert.
        /// </summary>
        private ChartPoint FindPointInRange(int index, int start, int end2)
        {
            int m;
            if (end2 - start == 0)
            {
                ChartPoint point = (ChartPoint)(Points[start]);
                if (index == point.PointIndex)
                    return point;
                return null;
            }
            if (end2 - start == 1)
            {
                ChartPoint p4 = (ChartPoint)(Points[start]);
                ChartPoint p5 = (ChartPoint)(Points[end2]);
                if (index == p4.PointIndex)
                    return p4;
                if (index == p5.PointIndex)
                    return p5;
                return null;
            }
            ChartPoint p1 = (ChartPoint)(Points[start]);
            ChartPoint p2 = (ChartPoint)(Points[end2]);
            if (index > p2.PointIndex)
                return null;
            if (index == p2.PointIndex)
                return p2;
            if (index > p1.PointIndex && index < p2.PointIndex)
            {
                m = (end2 + start) / 2;
                ChartPoint p3 = (ChartPoint)(Points[m]);
                if (index > p3.PointIndex)
                {
                    // A midpoint next to end2 leaves no entry that could match, so the index is
                    // not stored.
                    if ((end2 - m) == 1)
                        return null;
                    return FindPointInRange(index, m + 1, end2 - 1);
                }
                if (index == p3.PointIndex)
                    return p3;
                if ((m - start) == 1)
                    return null;
                return FindPointInRange(index, start + 1, m - 1);
            }
            if (index == p1.PointIndex)
                return p1;
            return null;
        }
        /// <summary>
        /// Takes a list position, not a PointIndex; a position outside the list makes ArrayList
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        internal ChartPoint GetPointAt(int index) => (ChartPoint)(Points[index]);

        /// <summary>
        /// The names the chart writer and the label formatter use: the stored point at a position,
        /// the number of stored points, the point with an index (made when missing), and adding a
        /// point that was read.
        /// </summary>
        internal ChartPoint ubjKdYGxn(int position) => GetPointAt(position);

        internal ChartPoint GetAt(int position) => GetPointAt(position);

        internal int method_4() => GetPointCount();

        internal int GetCount() => GetPointCount();

        internal ChartPoint GetPointByIndex(int index) => GetOrCreatePoint(index);

        internal void AddPoint(ChartPoint point) => AddOrUpdate(point);
        /// <summary>
        /// Compares positions, not PointIndex: with Count 3 and stored indexes 0,2,5,9, the entries
        /// for 5 and 9 are removed.
        /// </summary>
        internal void TrimToCount()
        {
            int c = Count;
            if (c < Points.Count)
                Points.RemoveRange(c, Points.Count - c);
        }
        /// <summary>
        /// Appends a fresh point bound to this collection's series for each source entry, in source
        /// order, then copies its settings; existing entries are not cleared first.
        /// </summary>
        internal void CopyFrom(ChartPointCollection collection)
        {
            for (int i = 0; i < collection.GetPointCount(); i++)
            {
                ChartPoint cnp = (ChartPoint)(collection.Points[i]);
                ChartPoint cp = new ChartPoint(this.series, cnp.PointIndex);
                Points.Add(cp);
                cp.CopyFrom(cnp);
            }
        }
    }
}
