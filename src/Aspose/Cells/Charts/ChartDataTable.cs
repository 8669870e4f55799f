using System.Runtime.InteropServices;
using Aspose.Cells.Drawing;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents the data table of a chart.
    /// </summary>
    [ComVisible(true)]
    public class ChartDataTable
    {
        private Chart chart;

        /// <summary>
        /// Holds the table's font, font index, border and background mode.
        /// </summary>
        private ChartFrame textFrame;

        private bool hasBorderHorizontal = true;

        private bool hasBorderVertical = true;

        private bool hasBorderOutline = true;

        private bool showLegendKey = true;

        private ShapePropertyCollection shapeProperties;

        internal ChartDataTable(Chart chart)
        {
            this.chart = chart;
            this.textFrame = new ChartFrame(chart);
        }

        public Font Font
        {
            get { return this.textFrame.Font; }
        }

        internal void SetFontIndex(int fontIndex)
        {
            this.textFrame.SetFontIndex(fontIndex);
        }

        internal void method_2(int fontIndex)
        {
            this.textFrame.SetFontIndex(fontIndex);
        }

        internal int GetFontIndex()
        {
            return this.textFrame.GetFontIndex();
        }

        public bool AutoScaleFont
        {
            get { return this.textFrame.AutoScaleFont; }
            set { this.textFrame.AutoScaleFont = value; }
        }

        internal void SetAutoScaleFont(bool value)
        {
            this.textFrame.AutoScaleFont = value;
        }

        public BackgroundMode BackgroundMode
        {
            get { return this.textFrame.BackgroundMode; }
            set { this.textFrame.BackgroundMode = value; }
        }

        public Line Border
        {
            get { return this.textFrame.Border; }
        }

        public bool HasBorderHorizontal
        {
            get { return this.hasBorderHorizontal; }
            set { this.hasBorderHorizontal = value; }
        }

        public bool HasBorderVertical
        {
            get { return this.hasBorderVertical; }
            set { this.hasBorderVertical = value; }
        }

        public bool HasBorderOutline
        {
            get { return this.hasBorderOutline; }
            set { this.hasBorderOutline = value; }
        }

        public bool ShowLegendKey
        {
            get { return this.showLegendKey; }
            set { this.showLegendKey = value; }
        }

        /// <summary>
        /// The drawing properties of the table as read from chart XML, created on first use.
        /// </summary>
        internal ShapePropertyCollection u6Y8ffhKJ()
        {
            if (this.shapeProperties == null)
                this.shapeProperties = new ShapePropertyCollection(this.chart, this, ChartElementKind.ShapeOwnerKind.DataTable);
            return this.shapeProperties;
        }
    }
}
