using System.Runtime.InteropServices;
using Aspose.Cells.Drawing;
using ChartSeriesModel;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents one point of a chart series.
    /// </summary>
    [ComVisible(true)]
    public class ChartPoint
    {
        private Series series;

        private int pointIndex;

        private SeriesFormat format;

        private DataLabels dataLabels;

        private ShapePropertyCollection shapeProperties;

        private int explosion;

        private bool shadow;

        internal ChartPoint(Series series, int index)
        {
            this.series = series;
            this.pointIndex = index;
        }

        internal Series GetSeries()
        {
            return this.series;
        }

        internal Series method_0()
        {
            return this.series;
        }

        private Chart GetChart()
        {
            return this.series == null ? null : this.series.GetChart();
        }

        /// <summary>
        /// The index of the point in its series.
        /// </summary>
        public int PointIndex
        {
            get { return this.pointIndex; }
            set { this.pointIndex = value; }
        }

        internal ushort InternalIndex
        {
            get { return (ushort)this.pointIndex; }
        }

        internal int rT3byXA1M
        {
            get { return this.pointIndex; }
        }

        /// <summary>
        /// The point's own format, made on first use.
        /// </summary>
        internal SeriesFormat method_2()
        {
            if (this.format == null)
                this.format = new SeriesFormat(this);
            return this.format;
        }

        /// <summary>
        /// True while the point has no format of its own, so it is drawn as its series.
        /// </summary>
        internal bool buz()
        {
            return this.format == null && this.explosion == 0 && !this.shadow;
        }

        internal SeriesPoints.DataPointIndex aUx2ePxH8()
        {
            return this.format == null ? null : this.format.GetDataPoint();
        }

        public Area Area
        {
            get { return this.method_2().GetArea(); }
        }

        public Line Border
        {
            get { return this.method_2().GetLine(); }
        }

        public Marker Marker
        {
            get { return this.method_2().GetMarker(); }
        }

        public int Explosion
        {
            get { return this.explosion; }
            set { this.explosion = value; }
        }

        public bool Shadow
        {
            get { return this.shadow; }
            set { this.shadow = value; }
        }

        public DataLabels DataLabels
        {
            get
            {
                if (this.dataLabels == null)
                    this.dataLabels = new DataLabels(this.GetChart(), this);
                return this.dataLabels;
            }
        }

        internal DataLabels GetDataLabelsOrNull()
        {
            return this.dataLabels;
        }

        internal DataLabels ITr9XCOyT()
        {
            return this.dataLabels;
        }

        public ShapePropertyCollection ShapeProperties
        {
            get
            {
                if (this.shapeProperties == null)
                    this.shapeProperties = new ShapePropertyCollection(this.GetChart(), this, ChartElementKind.ShapeOwnerKind.Point);
                return this.shapeProperties;
            }
        }

        /// <summary>
        /// Copies the format, explosion, shadow, labels and drawing properties of another point.
        /// </summary>
        internal void CopyFrom(ChartPoint point)
        {
            this.explosion = point.explosion;
            this.shadow = point.shadow;
            if (point.format != null)
                this.method_2().CopyFrom(point.format);
            if (point.dataLabels != null)
                this.DataLabels.CopyFrameFrom(point.dataLabels);
            if (point.shapeProperties != null)
                this.ShapeProperties.CopyProperties(point.shapeProperties);
        }
    }
}
