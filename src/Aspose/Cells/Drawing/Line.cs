using System.Drawing;
using System.Runtime.InteropServices;
using App.Collections;
using ChartLineFillKinds;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Represents the line or border of a chart element.
    /// </summary>
    [ComVisible(true)]
    public class Line
    {
        private Aspose.Cells.Charts.Chart chart;

        /// <summary>
        /// The chart element that owns this line.
        /// </summary>
        private object parent;

        private LineFillKind fillKind = LineFillKind.Automatic;

        private bool hasFillType;

        private LineType style = LineType.Solid;

        private WeightType weight = WeightType.HairLine;

        private double weightPt;

        private bool hasWeight;

        private GradientFill gradientFill;

        /// <summary>
        /// The cap, compound, dash, join, arrowhead and transparency settings, each kept only once
        /// it is set.
        /// </summary>
        private KeyValueList properties = new KeyValueList();

        /// <summary>
        /// The line colour.
        /// </summary>
        internal App.Styling.CellColor mQsr13mbx = new App.Styling.CellColor(false);

        internal Line(Aspose.Cells.Charts.Chart chart, object parent)
        {
            this.chart = chart;
            this.parent = parent;
        }

        public Color Color
        {
            get { return this.mQsr13mbx.ToDrawingColor(this.chart == null ? null : this.chart.GetWorksheets().GetWorkbook()); }
            set { this.mQsr13mbx.SetColor(ColorType.RGB, value.ToArgb()); }
        }

        internal App.Styling.CellColor ColorValue
        {
            get { return this.mQsr13mbx; }
        }

        /// <summary>
        /// True while the line is left to the automatic format.
        /// </summary>
        public bool IsAuto
        {
            get { return this.fillKind == LineFillKind.Automatic; }
            set
            {
                if (value)
                    this.fillKind = LineFillKind.Automatic;
                else if (this.fillKind == LineFillKind.Automatic)
                    this.fillKind = LineFillKind.Custom;
            }
        }

        /// <summary>
        /// False when the line has no fill; making a hidden line visible makes it automatic.
        /// </summary>
        public bool IsVisible
        {
            get { return this.fillKind != LineFillKind.None; }
            set
            {
                if (!value)
                    this.fillKind = LineFillKind.None;
                else if (this.fillKind == LineFillKind.None)
                    this.fillKind = LineFillKind.Automatic;
            }
        }

        public LineType Style
        {
            get { return this.style; }
            set { this.style = value; }
        }

        public WeightType Weight
        {
            get { return this.weight; }
            set { this.weight = value; }
        }

        /// <summary>
        /// The width in points; setting it marks the width as given.
        /// </summary>
        public double WeightPt
        {
            get { return this.weightPt; }
            set
            {
                this.weightPt = value;
                this.hasWeight = true;
            }
        }

        public GradientFill GradientFill
        {
            get
            {
                if (this.gradientFill == null)
                    this.gradientFill = new GradientFill(this.chart == null ? null : this.chart.GetWorksheets(), null);
                return this.gradientFill;
            }
        }

        internal bool HasWeight()
        {
            return this.hasWeight;
        }

        internal KeyValueList GetProperties()
        {
            return this.properties;
        }

        internal LineFillKind GetFillType()
        {
            return this.fillKind;
        }

        internal void SetFillType(LineFillKind a)
        {
            this.fillKind = a;
        }

        /// <summary>
        /// True once a fill of its own (a colour or a gradient) was given to the line.
        /// </summary>
        internal bool HasFillType()
        {
            return this.hasFillType;
        }

        internal void SetHasFillType(bool a)
        {
            this.hasFillType = a;
        }

        internal void SetLineType(LineType a)
        {
            this.style = a;
        }

        internal void SetCompoundType(MsoLineStyle a)
        {
            this.properties.Set(AlphaChannel.CompoundType, a);
        }

        internal void SetDashType(MsoLineDashStyle a)
        {
            this.properties.Set(AlphaChannel.DashType, a);
        }

        internal void SetDashStyle(MsoLineDashStyle a)
        {
            this.SetDashType(a);
        }

        /// <summary>
        /// The dash, Solid when none was set.
        /// </summary>
        internal MsoLineDashStyle GetDashType()
        {
            object value = this.properties.Get(AlphaChannel.DashType);
            return value == null ? MsoLineDashStyle.Solid : (MsoLineDashStyle) value;
        }

        internal void SetCapType(PartCompression.PartCompressionKind a)
        {
            this.properties.Set(AlphaChannel.CapType, a);
        }

        internal void SetJoinType(ChartElementKind.LineJoinKind a)
        {
            this.properties.Set(AlphaChannel.JoinType, a);
        }

        internal void SetBeginArrowheadStyle(MsoArrowheadStyle a)
        {
            this.properties.Set(AlphaChannel.BeginArrowheadStyle, a);
        }

        internal void SetEndArrowheadStyle(MsoArrowheadStyle a)
        {
            this.properties.Set(AlphaChannel.EndArrowheadStyle, a);
        }

        internal void SetBeginArrowheadLength(MsoArrowheadLength a)
        {
            this.properties.Set(AlphaChannel.BeginArrowheadLength, a);
        }

        internal void SetEndArrowheadLength(MsoArrowheadLength a)
        {
            this.properties.Set(AlphaChannel.EndArrowheadLength, a);
        }

        internal void SetBeginArrowheadWidth(MsoArrowheadWidth a)
        {
            this.properties.Set(AlphaChannel.BeginArrowheadWidth, a);
        }

        internal void SetEndArrowheadWidth(MsoArrowheadWidth a)
        {
            this.properties.Set(AlphaChannel.EndArrowheadWidth, a);
        }

        /// <summary>
        /// Copies every setting; the gradient is shared.
        /// </summary>
        internal void CopyFrom(Line a)
        {
            this.fillKind = a.fillKind;
            this.hasFillType = a.hasFillType;
            this.style = a.style;
            this.weight = a.weight;
            this.weightPt = a.weightPt;
            this.hasWeight = a.hasWeight;
            this.gradientFill = a.gradientFill;
            this.properties = new KeyValueList();
            this.properties.CopyFrom(a.properties);
            this.mQsr13mbx = new App.Styling.CellColor(false);
            this.mQsr13mbx.CopyFrom(a.mQsr13mbx);
        }
    }
}
