using Aspose.Cells.Drawing;
using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents a trend line of a series.
    /// </summary>
    [ComVisible(true)]
    public class Trendline : Line
    {
        private Series series;

        private TrendlineType type = TrendlineType.Linear;

        private string name;

        private int order = 2;

        private int period = 2;

        private double forward;

        private double backward;

        private double intercept;

        private bool hasIntercept;

        private bool displayEquation;

        private bool displayRSquared;

        private DataLabels dataLabels;

        private ShapePropertyCollection shapeProperties;

        /// <summary>
        /// The number of the trend line across all series of the chart.
        /// </summary>
        private int index;

        internal Trendline(Series series) : base(series.GetSeriesCollection().GetChart(), series)
        {
            this.series = series;
        }

        internal Series method_31()
        {
            return this.series;
        }

        public TrendlineType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        internal void MKWZeekNU(TrendlineType value)
        {
            this.type = value;
        }

        /// <summary>
        /// The name; until one is set the name is made from the type.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        internal bool IsNameAuto
        {
            get { return this.name == null; }
        }

        public int Order
        {
            get { return this.order; }
            set { this.order = value; }
        }

        public int Period
        {
            get { return this.period; }
            set { this.period = value; }
        }

        internal void bvl(int value)
        {
            this.period = value;
        }

        public double Forward
        {
            get { return this.forward; }
            set { this.forward = value; }
        }

        public double Backward
        {
            get { return this.backward; }
            set { this.backward = value; }
        }

        internal void bvm(double value)
        {
            this.backward = value;
        }

        /// <summary>
        /// Where the line crosses the value axis; setting it makes the intercept fixed.
        /// </summary>
        public double Intercept
        {
            get { return this.intercept; }
            set
            {
                this.intercept = value;
                this.hasIntercept = true;
            }
        }

        internal bool method_37()
        {
            return this.hasIntercept;
        }

        public bool DisplayEquation
        {
            get { return this.displayEquation; }
            set { this.displayEquation = value; }
        }

        public bool DisplayRSquared
        {
            get { return this.displayRSquared; }
            set { this.displayRSquared = value; }
        }

        public DataLabels DataLabels
        {
            get
            {
                if (this.dataLabels == null)
                    this.dataLabels = new DataLabels(this.series.GetChart(), this);
                return this.dataLabels;
            }
        }

        internal DataLabels MSp9pTp4w()
        {
            return this.dataLabels;
        }

        internal ShapePropertyCollection j6hKt8lTB()
        {
            if (this.shapeProperties == null)
                this.shapeProperties = new ShapePropertyCollection(this.series.GetChart(), this, ChartElementKind.ShapeOwnerKind.Line);
            return this.shapeProperties;
        }

        internal int method_38()
        {
            return this.index;
        }

        internal void SetIndex(int value)
        {
            this.index = value;
        }

        /// <summary>
        /// The label text formula as the binary file held it, null when there is none.
        /// </summary>
        internal byte[] Image;

        internal void ClearDrawingFontSetting()
        {
            this.Image = null;
        }
    }
}
