using System.Collections;
using ChartDataPoints;
using K4Ld4pbvwoO4Bpf2Sna;
using ChartRenderModels;

namespace SeriesDataPoints
{
    /// <summary>
    /// The points of a chart series.
    /// </summary>
    /// <remarks>
    /// The points in category order: the point at an index is null where the series has none.
    /// Whoever reads the series fills the list that GetPointList returns.
    /// </remarks>
    internal class DataPointCollection
    {
        private ChartModel chart;

        private ChartSeries series;

        private ArrayList points = new ArrayList();

        internal DataPointCollection(ChartModel chart)
        {
            this.chart = chart;
        }

        internal DataPointCollection(ChartModel chart, ChartSeries series)
        {
            this.chart = chart;
            this.series = series;
        }

        /// <summary>
        /// The series whose points these are.
        /// </summary>
        internal ChartSeries method_0() { return series; }

        internal DataPoint this[int index] { get { return GetPoint(index); } }

        internal int Count { get { return points.Count; } }

        internal ChartModel crk() { return chart; }

        /// <summary>
        /// The point at the category index, or null where there is none.
        /// </summary>
        internal DataPoint GetPoint(int index)
        {
            if (index < 0 || index >= points.Count)
                return null;
            return (DataPoint)points[index];
        }

        internal DataPoint GetPointAt(int index) { return GetPoint(index); }

        internal DataPoint GetItem(int index) { return GetPoint(index); }

        internal DataPoint GetAt(int index) { return GetPoint(index); }

        internal DataPoint ItemAt(int index) { return GetPoint(index); }

        internal DataPoint crj(int index) { return GetPoint(index); }

        internal DataPoint dSJN7OMu2(int index) { return GetPoint(index); }

        internal ArrayList GetPointList() { return points; }

        internal ArrayList XlFuBELOy() { return points; }
    }
}
