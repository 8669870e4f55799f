using System.Runtime.InteropServices;
using Aspose.Cells.Drawing;
using AxisKinds;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents an axis of a chart.
    /// </summary>
    [ComVisible(true)]
    public class Axis
    {
        private Chart chart;

        /// <summary>
        /// Whether this is a category, value or series axis.
        /// </summary>
        private AxisFlag kind;

        private bool isPrimary;

        private bool isVisible = true;

        private Title title;

        private TickLabels tickLabels;

        private Line axisLine;

        private Line majorGridLines;

        private Line minorGridLines;

        private ShapePropertyCollection axisLineProperties;

        private ShapePropertyCollection majorGridLineProperties;

        private ShapePropertyCollection minorGridLineProperties;

        private TickMarkType majorTickMark = TickMarkType.Outside;

        private TickMarkType minorTickMark = TickMarkType.None;

        private TickLabelPositionType tickLabelPosition = TickLabelPositionType.NextToAxis;

        private CrossType crossType = CrossType.Automatic;

        private double crossAt;

        private CategoryType categoryType = CategoryType.AutomaticScale;

        private bool axisBetweenCategories = true;

        private bool isPlotOrderReversed;

        private bool isLogarithmic;

        private double logBase = 10;

        private object minValue = 0.0;

        private object maxValue = 1.0;

        private double majorUnit = 1.0;

        private double minorUnit = 0.2;

        private bool isAutoMin = true;

        private bool isAutoMax = true;

        private bool isAutoMajorUnit = true;

        private bool isAutoMinorUnit = true;

        private TimeUnit baseUnitScale = TimeUnit.Days;

        private TimeUnit majorUnitScale = TimeUnit.Days;

        private TimeUnit minorUnitScale = TimeUnit.Days;

        private DisplayUnitType displayUnit = DisplayUnitType.None;

        private DisplayUnitLabel displayUnitLabel;

        private bool isDisplayUnitLabelShown = true;

        private int tickLabelSpacing = 1;

        private int tickMarkSpacing = 1;

        private bool hasMultiLevelLabels = true;

        internal Axis(AxisFlag flag, bool isPrimary, Chart chart)
        {
            this.kind = flag;
            this.isPrimary = isPrimary;
            this.chart = chart;
        }

        internal Chart GetChart()
        {
            return this.chart;
        }

        /// <summary>
        /// The kind of the axis: category, value or series.
        /// </summary>
        internal AxisFlag vPNGB5Bn4()
        {
            return this.kind;
        }

        internal void VMSBg6Mco(AxisFlag flag)
        {
            this.kind = flag;
        }

        internal bool IsPrimary()
        {
            return this.isPrimary;
        }

        internal void SetPrimary(bool value)
        {
            this.isPrimary = value;
        }

        /// <summary>
        /// The side of the plot area the axis is drawn on; bar charts turn the axes.
        /// </summary>
        internal AxisPosition GetPosition()
        {
            bool horizontalBars = this.chart != null && IsBarType(this.chart.Type);
            bool isValue = this.kind == AxisFlag.Value;
            bool vertical = isValue != horizontalBars;
            if (vertical)
                return this.isPrimary ? AxisPosition.Left : AxisPosition.Right;
            return this.isPrimary ? AxisPosition.Bottom : AxisPosition.Top;
        }

        private static bool IsBarType(ChartType type)
        {
            switch (type)
            {
                case ChartType.Bar:
                case ChartType.BarStacked:
                case ChartType.Bar100PercentStacked:
                case ChartType.Bar3DClustered:
                case ChartType.Bar3DStacked:
                case ChartType.Bar3D100PercentStacked:
                case ChartType.ConicalBar:
                case ChartType.ConicalBarStacked:
                case ChartType.ConicalBar100PercentStacked:
                case ChartType.CylindricalBar:
                case ChartType.CylindricalBarStacked:
                case ChartType.CylindricalBar100PercentStacked:
                case ChartType.PyramidBar:
                case ChartType.PyramidBarStacked:
                case ChartType.PyramidBar100PercentStacked:
                    return true;
            }
            return false;
        }

        public bool IsVisible
        {
            get { return this.isVisible; }
            set { this.isVisible = value; }
        }

        public Title Title
        {
            get
            {
                if (this.title == null)
                    this.title = new Title(this.chart, this);
                return this.title;
            }
        }

        internal Title GetTitleOrNull()
        {
            return this.title;
        }

        public TickLabels TickLabels
        {
            get
            {
                if (this.tickLabels == null)
                    this.tickLabels = new TickLabels(this);
                return this.tickLabels;
            }
        }

        internal TickLabels GetTickLabels()
        {
            return this.tickLabels;
        }

        public Line AxisLine
        {
            get
            {
                if (this.axisLine == null)
                    this.axisLine = new Line(this.chart, this);
                return this.axisLine;
            }
        }

        public Line MajorGridLines
        {
            get
            {
                if (this.majorGridLines == null)
                {
                    this.majorGridLines = new Line(this.chart, this);
                    this.majorGridLines.IsVisible = false;
                }
                return this.majorGridLines;
            }
        }

        public Line MinorGridLines
        {
            get
            {
                if (this.minorGridLines == null)
                {
                    this.minorGridLines = new Line(this.chart, this);
                    this.minorGridLines.IsVisible = false;
                }
                return this.minorGridLines;
            }
        }

        /// <summary>
        /// The drawing properties of the axis line, of the major and of the minor grid lines.
        /// </summary>
        internal ShapePropertyCollection brz()
        {
            if (this.axisLineProperties == null)
                this.axisLineProperties = new ShapePropertyCollection(this.chart, this.AxisLine, ChartElementKind.ShapeOwnerKind.Axis);
            return this.axisLineProperties;
        }

        internal ShapePropertyCollection GetMajorGridLineProperties()
        {
            if (this.majorGridLineProperties == null)
                this.majorGridLineProperties = new ShapePropertyCollection(this.chart, this.MajorGridLines, ChartElementKind.ShapeOwnerKind.Line);
            return this.majorGridLineProperties;
        }

        internal ShapePropertyCollection GetMinorGridLineProperties()
        {
            if (this.minorGridLineProperties == null)
                this.minorGridLineProperties = new ShapePropertyCollection(this.chart, this.MinorGridLines, ChartElementKind.ShapeOwnerKind.Line);
            return this.minorGridLineProperties;
        }

        public TickMarkType MajorTickMark
        {
            get { return this.majorTickMark; }
            set { this.majorTickMark = value; }
        }

        public TickMarkType MinorTickMark
        {
            get { return this.minorTickMark; }
            set { this.minorTickMark = value; }
        }

        public TickLabelPositionType TickLabelPosition
        {
            get { return this.tickLabelPosition; }
            set { this.tickLabelPosition = value; }
        }

        public CrossType CrossType
        {
            get { return this.crossType; }
            set { this.crossType = value; }
        }

        /// <summary>
        /// The value at which the other axis crosses; setting it makes the crossing custom.
        /// </summary>
        public double CrossAt
        {
            get { return this.crossAt; }
            set
            {
                this.crossAt = value;
                this.crossType = CrossType.Custom;
            }
        }

        public CategoryType CategoryType
        {
            get { return this.categoryType; }
            set { this.categoryType = value; }
        }

        /// <summary>
        /// The category type was given explicitly.
        /// </summary>
        internal bool aHqNN5R7WR { get; set; }

        public bool AxisBetweenCategories
        {
            get { return this.axisBetweenCategories; }
            set { this.axisBetweenCategories = value; }
        }

        public bool IsPlotOrderReversed
        {
            get { return this.isPlotOrderReversed; }
            set { this.isPlotOrderReversed = value; }
        }

        public bool IsLogarithmic
        {
            get { return this.isLogarithmic; }
            set { this.isLogarithmic = value; }
        }

        public double LogBase
        {
            get { return this.logBase; }
            set { this.logBase = value; }
        }

        /// <summary>
        /// The minimum, a double or a date; setting it stops the automatic minimum.
        /// </summary>
        public object MinValue
        {
            get { return this.minValue; }
            set
            {
                this.minValue = value;
                this.isAutoMin = false;
            }
        }

        public object MaxValue
        {
            get { return this.maxValue; }
            set
            {
                this.maxValue = value;
                this.isAutoMax = false;
            }
        }

        public double MajorUnit
        {
            get { return this.majorUnit; }
            set
            {
                this.majorUnit = value;
                this.isAutoMajorUnit = false;
            }
        }

        public double MinorUnit
        {
            get { return this.minorUnit; }
            set
            {
                this.minorUnit = value;
                this.isAutoMinorUnit = false;
            }
        }

        internal bool IsAutoMin() { return this.isAutoMin; }
        internal bool IsAutoMax() { return this.isAutoMax; }
        internal bool IsAutoMajorUnit() { return this.isAutoMajorUnit; }
        internal bool IsAutoMinorUnit() { return this.isAutoMinorUnit; }

        /// <summary>
        /// Keeps the scale that the layout worked out in its automatic parts; the parts set by
        /// hand and the automatic flags stay as they are.
        /// </summary>
        internal void SetCalculatedScale(double min, double max, double majorUnit, double minorUnit)
        {
            if (this.isAutoMin)
                this.minValue = min;
            if (this.isAutoMax)
                this.maxValue = max;
            if (this.isAutoMajorUnit)
                this.majorUnit = majorUnit;
            if (this.isAutoMinorUnit)
                this.minorUnit = minorUnit;
        }

        public TimeUnit BaseUnitScale
        {
            get { return this.baseUnitScale; }
            set { this.baseUnitScale = value; }
        }

        public TimeUnit MajorUnitScale
        {
            get { return this.majorUnitScale; }
            set { this.majorUnitScale = value; }
        }

        public TimeUnit MinorUnitScale
        {
            get { return this.minorUnitScale; }
            set { this.minorUnitScale = value; }
        }

        public DisplayUnitType DisplayUnit
        {
            get { return this.displayUnit; }
            set { this.displayUnit = value; }
        }

        public DisplayUnitLabel DisplayUnitLabel
        {
            get
            {
                if (this.displayUnitLabel == null)
                    this.displayUnitLabel = new DisplayUnitLabel(this.chart);
                return this.displayUnitLabel;
            }
        }

        public bool IsDisplayUnitLabelShown
        {
            get { return this.isDisplayUnitLabelShown; }
            set { this.isDisplayUnitLabelShown = value; }
        }

        internal void SetShowDisplayUnitLabel(bool value)
        {
            this.isDisplayUnitLabelShown = value;
        }

        internal void h3cnPAq0I(bool value)
        {
            this.isDisplayUnitLabelShown = value;
        }

        public int TickLabelSpacing
        {
            get { return this.tickLabelSpacing; }
            set { this.tickLabelSpacing = value; }
        }

        public int TickMarkSpacing
        {
            get { return this.tickMarkSpacing; }
            set { this.tickMarkSpacing = value; }
        }

        public bool HasMultiLevelLabels
        {
            get { return this.hasMultiLevelLabels; }
            set { this.hasMultiLevelLabels = value; }
        }

        /// <summary>
        /// The element type the axis was read from, and its deleted value as read.
        /// </summary>
        internal string LAR26FQ4l { get; set; }

        internal string ToDc2KOyr { get; set; }
    }
}
