using System.Drawing;
using ChartGeometry;
using FieldEntryCollections;
using ChartLineFormats;
using K4Ld4pbvwoO4Bpf2Sna;
using TrendlineKinds;
using DataLabelSettings;
using ChartRenderModels;

namespace SeriesTrendlines
{
    /// <summary>
    /// A trendline of a series, which can also show in the legend.
    /// </summary>
    internal class SeriesTrendline
    {
        private ChartModel chart;

        private EntryCollection collection;

        private ChartLineFormat line;

        private DataLabel label;

        private double[] coefficients;

        private double rSquared;

        private bool hasIntercept;

        private double intercept;

        internal TrendlineKind Type;

        /// <summary>
        /// The name the legend shows for the trendline.
        /// </summary>
        internal string Name = "";

        /// <summary>
        /// The order of a polynomial trendline and the period of a moving average.
        /// </summary>
        internal int Order = 2;

        internal int Period = 2;

        /// <summary>
        /// How far the trendline reaches past the last and before the first X value.
        /// </summary>
        internal double Forward;

        internal double Backward;

        internal bool DisplayEquation;

        internal bool DisplayRSquared;

        /// <summary>
        /// Where the drawn trendline ends; its label is placed from there.
        /// </summary>
        internal PointF EndPoint;

        internal SeriesTrendline(ChartModel chart, EntryCollection collection)
        {
            this.chart = chart;
            this.collection = collection;
            line = new ChartLineFormat(chart);
            label = new DataLabel(chart, this);
        }

        internal PointF XSdBpr4EZ { get { return EndPoint; } set { EndPoint = value; } }

        /// <summary>
        /// The trendlines of the series that the trendline belongs to.
        /// </summary>
        internal EntryCollection GetOwner() { return collection; }
        internal EntryCollection method_1() { return collection; }

        internal ChartLineFormat GetLine() { return line; }
        internal ChartLineFormat method_0() { return line; }

        /// <summary>
        /// The label that shows the equation and the R-squared value.
        /// </summary>
        internal DataLabel GetLabel() { return label; }
        internal DataLabel GetDataLabel() { return label; }
        internal DataLabel method_3() { return label; }
        internal DataLabel DataLabels { get { return label; } }

        /// <summary>
        /// The plot area the trendline is drawn in.
        /// </summary>
        internal AxisExtent cse() { return chart.GetPlotArea(); }

        /// <summary>
        /// The fitted coefficients, as the renderer worked them out.
        /// </summary>
        internal double[] GetCoefficients() { return coefficients; }
        internal double[] method_4() { return coefficients; }
        internal void SetCoefficients(double[] value) { coefficients = value; }
        internal void method_5(double[] value) { coefficients = value; }

        internal double GetRSquared() { return rSquared; }
        internal double method_6() { return rSquared; }
        internal void SetRSquared(double value) { rSquared = value; }
        internal void method_7(double value) { rSquared = value; }

        /// <summary>
        /// The value where the trendline crosses the value axis, when one is set.
        /// </summary>
        internal double Intercept
        {
            get { return intercept; }
            set
            {
                intercept = value;
                hasIntercept = true;
            }
        }

        internal bool HasFixedIntercept() { return hasIntercept; }
        internal bool method_2() { return hasIntercept; }

        /// <summary>
        /// The place of the trendline among all trendlines of the chart, in series order: the
        /// legend keys its entry by it, after the series.
        /// </summary>
        internal int GetIndex()
        {
            int index = 0;
            if (chart == null || chart.GetSeries() == null)
            {
                return collection == null ? 0 : collection.GetList().IndexOf(this);
            }
            foreach (ChartSeries series in chart.GetSeries().GetSeriesList())
            {
                EntryCollection trendlines = series.GetTrendlines();
                if (trendlines == null)
                {
                    continue;
                }
                int position = trendlines.GetList().IndexOf(this);
                if (position >= 0)
                {
                    return index + position;
                }
                index += trendlines.Count;
            }
            return index;
        }
    }
}
