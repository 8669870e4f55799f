using Aspose.Cells.Charts;
using Aspose.Cells.Drawing;
using ChartSeriesModel;

namespace Model
{
    /// <summary>
    /// A group of series of one chart type on one axis group of a chart.
    /// </summary>
    internal class ChartGroup
    {
        /// <summary>
        /// The chart's groups, this one among them.
        /// </summary>
        private ChartGroups.ChartGroupCollection groups;

        private ChartType chartType = ChartType.Column;

        private bool isSecondary;

        /// <summary>
        /// The format the series of the group start from, null until made.
        /// </summary>
        private SeriesFormat format;

        private bool varyColors;

        private bool hasDropLines;

        private bool hasHighLowLines;

        private bool hasUpDownBars;

        private bool isHidden;

        private bool showRadarAxisLabels = true;

        private bool hasShadow;

        private int gapWidth = 150;

        private int overlap;

        private int angleOrGap;

        private int secondPlotSize = 75;

        private int bubbleScale = 100;

        private bool showNegativeBubbles = true;

        private BubbleSizeRepresents sizeRepresents = BubbleSizeRepresents.SizeIsArea;

        private ChartSplitType splitType;

        private double splitValue;

        private ShapePropertyCollection seriesLineProperties;

        private ShapePropertyCollection dropLineProperties;

        private ShapePropertyCollection highLowLineProperties;

        private ShapePropertyCollection leaderLineProperties;

        internal ChartGroup(object groups)
        {
            this.groups = groups as ChartGroups.ChartGroupCollection;
        }

        internal ChartGroup(object groups, ChartType type, bool isSecondary)
        {
            this.groups = groups as ChartGroups.ChartGroupCollection;
            this.chartType = type;
            this.isSecondary = isSecondary;
        }

        internal ChartGroups.ChartGroupCollection method_0()
        {
            return this.groups;
        }

        private Chart GetChart()
        {
            return this.groups == null ? null : this.groups.GetChart();
        }

        internal ChartType method_11()
        {
            return this.chartType;
        }

        internal ChartType GetChartType()
        {
            return this.chartType;
        }

        internal void method_12(ChartType type)
        {
            this.chartType = type;
        }

        internal void YQish3Qep(ChartType type)
        {
            this.chartType = type;
        }

        internal bool IsSecondaryAxis()
        {
            return this.isSecondary;
        }

        internal void SetSecondaryAxis(bool value)
        {
            this.isSecondary = value;
        }

        /// <summary>
        /// The group's own format, null until made; its fill, line and marker are the defaults of
        /// the series.
        /// </summary>
        internal SeriesFormat method_3()
        {
            return this.format;
        }

        private SeriesFormat EnsureFormat()
        {
            if (this.format == null)
                this.format = new SeriesFormat(this);
            return this.format;
        }

        internal Line ubjKdYGxn()
        {
            return this.EnsureFormat().GetLine();
        }

        internal Area STPOpgbUh()
        {
            return this.EnsureFormat().GetArea();
        }

        internal Marker mqLys8gh2()
        {
            return this.EnsureFormat().GetMarker();
        }

        internal SeriesPoints.DataPointIndex bum()
        {
            return this.format == null ? null : this.format.GetDataPoint();
        }

        /// <summary>
        /// Each series gets its own colour.
        /// </summary>
        internal void AFwGsKe7R(bool value) { this.varyColors = value; }
        internal bool IsVaryColors() { return this.varyColors; }

        internal void DcHTtqatV(bool value) { this.hasDropLines = value; }
        internal bool HasDropLines() { return this.hasDropLines; }

        internal void MTsLGkLr8(bool value) { this.hasHighLowLines = value; }
        internal bool HasHighLowLines() { return this.hasHighLowLines; }

        internal void bup(bool value) { this.hasUpDownBars = value; }
        internal bool HasUpDownBars() { return this.hasUpDownBars; }

        /// <summary>
        /// The group's axes are hidden (they belong to a later axis pair).
        /// </summary>
        internal void gXRkKAY0G(bool value) { this.isHidden = value; }
        internal bool IsHidden() { return this.isHidden; }

        /// <summary>
        /// The radar axis labels show (bit 0 of the radar flags) and the group has a shadow (bit 1).
        /// </summary>
        internal bool GnjNVmKKFW() { return this.showRadarAxisLabels; }
        internal void C47NI4JBFJ(bool value) { this.showRadarAxisLabels = value; }
        internal bool method_22() { return this.hasShadow; }
        internal void SetShadow(bool value) { this.hasShadow = value; }

        /// <summary>
        /// The space between bars or between the pies, the bar overlap, and the size of the second
        /// plot of a pie-of-pie, in percent; the first slice angle in degrees.
        /// </summary>
        internal void JnHDjwP8L(int value) { this.gapWidth = value; }
        internal int GetGapWidth() { return this.gapWidth; }

        internal void Xs7NFLBrkW(int value) { this.overlap = value; }
        internal int GetOverlap() { return this.overlap; }

        internal void Gro7J37qk(int value) { this.angleOrGap = value; }
        internal int GetFirstSliceAngle() { return this.angleOrGap; }

        internal void fYdzfSVFZ(int value) { this.secondPlotSize = value; }
        internal int GetSecondPlotSize() { return this.secondPlotSize; }

        internal void f1TNZiRqyG(ChartSplitType value) { this.splitType = value; }
        internal ChartSplitType GetSplitType() { return this.splitType; }

        internal void NmwN9fUvtR(double value) { this.splitValue = value; }
        internal double GetSplitValue() { return this.splitValue; }

        internal void mhgNsKgiQN(int value) { this.bubbleScale = value; }
        internal int GetBubbleScale() { return this.bubbleScale; }

        internal void uEtNUs5B8W(bool value) { this.showNegativeBubbles = value; }
        internal bool ShowNegativeBubbles() { return this.showNegativeBubbles; }

        internal void qWnNbFAXW8(BubbleSizeRepresents value) { this.sizeRepresents = value; }
        internal BubbleSizeRepresents GetSizeRepresents() { return this.sizeRepresents; }

        private ShapePropertyCollection NewLineProperties()
        {
            return new ShapePropertyCollection(this.GetChart(), new Line(this.GetChart(), this), ChartElementKind.ShapeOwnerKind.ChartGroup);
        }

        /// <summary>
        /// The drawing properties of the series lines, drop lines, high-low lines and leader lines.
        /// </summary>
        internal ShapePropertyCollection method_28()
        {
            if (this.seriesLineProperties == null)
                this.seriesLineProperties = this.NewLineProperties();
            return this.seriesLineProperties;
        }

        internal ShapePropertyCollection method_29()
        {
            if (this.dropLineProperties == null)
                this.dropLineProperties = this.NewLineProperties();
            return this.dropLineProperties;
        }

        internal ShapePropertyCollection method_30()
        {
            if (this.highLowLineProperties == null)
                this.highLowLineProperties = this.NewLineProperties();
            return this.highLowLineProperties;
        }

        internal ShapePropertyCollection method_31()
        {
            if (this.leaderLineProperties == null)
                this.leaderLineProperties = this.NewLineProperties();
            return this.leaderLineProperties;
        }
    }
}
