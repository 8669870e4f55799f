using Aspose.Cells.Drawing;
using System.Runtime.InteropServices;
using SeriesValueSources;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents the error bars of a series.
    /// </summary>
    [ComVisible(true)]
    public class ErrorBar : Line
    {
        private Series series;

        /// <summary>
        /// The bars run along Y (true) or along X.
        /// </summary>
        private bool isVertical;

        private ErrorBarType type = ErrorBarType.FixedValue;

        private ErrorBarDisplayType displayType = ErrorBarDisplayType.Both;

        private double amount = 1;

        private bool showMarkerTTop = true;

        private string plusValue;

        private string minusValue;

        private SeriesValueSource plusSource;

        private SeriesValueSource minusSource;

        private ShapePropertyCollection shapeProperties;

        internal ErrorBar(Chart chart, Series series, bool isVertical) : base(chart, series)
        {
            this.series = series;
            this.isVertical = isVertical;
        }

        internal bool method_33()
        {
            return this.isVertical;
        }

        public ErrorBarType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        public ErrorBarDisplayType DisplayType
        {
            get { return this.displayType; }
            set { this.displayType = value; }
        }

        internal void SetDisplayType(ErrorBarDisplayType value)
        {
            this.displayType = value;
        }

        public double Amount
        {
            get { return this.amount; }
            set { this.amount = value; }
        }

        public bool ShowMarkerTTop
        {
            get { return this.showMarkerTTop; }
            set { this.showMarkerTTop = value; }
        }

        /// <summary>
        /// The custom plus and minus values: a reference or a literal array.
        /// </summary>
        public string PlusValue
        {
            get { return this.plusValue; }
            set
            {
                this.plusValue = value;
                this.plusSource = null;
            }
        }

        public string MinusValue
        {
            get { return this.minusValue; }
            set
            {
                this.minusValue = value;
                this.minusSource = null;
            }
        }

        private SeriesValueSource MakeSource(string text)
        {
            if (text == null || text.Length == 0)
                return null;
            Chart chart = this.series == null ? null : this.series.GetChart();
            return new SeriesValueSource(chart == null ? null : chart.GetWorksheets(), chart == null ? null : chart.GetWorksheet(), text);
        }

        internal CellValueSource GetPlusSource()
        {
            if (this.plusSource == null)
                this.plusSource = this.MakeSource(this.plusValue);
            return this.plusSource;
        }

        internal CellValueSource GetMinusSource()
        {
            if (this.minusSource == null)
                this.minusSource = this.MakeSource(this.minusValue);
            return this.minusSource;
        }

        internal ShapePropertyCollection GetShapeProperties()
        {
            if (this.shapeProperties == null)
                this.shapeProperties = new ShapePropertyCollection(this.series == null ? null : this.series.GetChart(), this, ChartElementKind.ShapeOwnerKind.Line);
            return this.shapeProperties;
        }

        /// <summary>
        /// The custom values formula as the binary file held it, null when there is none.
        /// </summary>
        internal byte[] Image;

        /// <summary>
        /// Set when the bars were read with a fill of their own, which replaces the border.
        /// </summary>
        internal bool fillFormat;

        internal Line Border { get; set; }

        internal void ClearDrawingFontSetting()
        {
            this.Image = null;
        }
    }
}
