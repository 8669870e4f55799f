using System.Drawing;
using System.Runtime.InteropServices;
using Aspose.Cells.Charts;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Represents the fill of a chart element.
    /// </summary>
    [ComVisible(true)]
    public class Area
    {
        private Chart chart;

        /// <summary>
        /// The chart element that owns this area.
        /// </summary>
        private object parent;

        private FormattingType formatting = FormattingType.Automatic;

        private bool invertIfNegative;

        private FillFormat fillFormat;

        internal Area(Aspose.Cells.Charts.Chart chart, object parent)
        {
            this.chart = chart;
            this.parent = parent;
        }

        public FormattingType Formatting
        {
            get { return this.formatting; }
            set { this.formatting = value; }
        }

        /// <summary>
        /// The fill colour; setting it makes the area a custom solid fill.
        /// </summary>
        public Color ForegroundColor
        {
            get
            {
                if (this.fillFormat == null)
                    return Color.Empty;
                if (this.fillFormat.Type == FillType.Solid)
                    return this.fillFormat.SolidFill.Color;
                return this.fillFormat.PatternFill.ForegroundColor;
            }
            set
            {
                this.formatting = FormattingType.Custom;
                this.FillFormat.Type = FillType.Solid;
                this.FillFormat.SolidFill.Color = value;
                this.FillFormat.PatternFill.ForegroundColor = value;
            }
        }

        /// <summary>
        /// The background colour of a pattern fill.
        /// </summary>
        public Color BackgroundColor
        {
            get { return this.fillFormat == null ? Color.Empty : this.fillFormat.PatternFill.BackgroundColor; }
            set
            {
                this.formatting = FormattingType.Custom;
                this.FillFormat.PatternFill.BackgroundColor = value;
            }
        }

        public bool InvertIfNegative
        {
            get { return this.invertIfNegative; }
            set { this.invertIfNegative = value; }
        }

        /// <summary>
        /// The fill, created on first use.
        /// </summary>
        public FillFormat FillFormat
        {
            get
            {
                if (this.fillFormat == null)
                    this.fillFormat = new FillFormat(this.chart == null ? null : this.chart.GetWorksheets(), this);
                return this.fillFormat;
            }
        }

        /// <summary>
        /// The fill as it stands, null when none was created.
        /// </summary>
        internal FillFormat v0suV87sG()
        {
            return this.fillFormat;
        }

        /// <summary>
        /// True when the area has a fill of its own kind, not an automatic one.
        /// </summary>
        internal bool method_0()
        {
            return this.fillFormat != null && this.fillFormat.Type != FillType.Automatic;
        }

        internal Chart X368xMpsr()
        {
            return this.chart;
        }

        internal void CopyFrom(Area a)
        {
            this.CopyAreaFrom(a);
        }

        /// <summary>
        /// Copies the formatting, the negative inversion and the fill.
        /// </summary>
        internal void CopyAreaFrom(Area a)
        {
            this.formatting = a.formatting;
            this.invertIfNegative = a.invertIfNegative;
            if (a.fillFormat == null)
                this.fillFormat = null;
            else
                this.FillFormat.CopyFrom(a.fillFormat);
        }
    }
}
