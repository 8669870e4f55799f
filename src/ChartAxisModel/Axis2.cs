using System;
using System.Collections;
using AxisKind;
using DateAxisUnits;
using AxisLabelDocking;
using Enums;
using ChartLineFormats;
using AxisCrossTypes;
using AxisLabelStyles;
using TextRendering;
using TickMarkStyle;
using ChartRenderModels;
using ChartLabelAlignment;
using Direction = AxisDirection.AxisDirection;

namespace ChartAxisModel
{
    /// <summary>
    /// An axis of a chart: its scale, tick marks, labels and title.
    /// </summary>
    internal class Axis2
    {
        // What the axis belongs to and where it lies. Whoever builds the chart model fills these.
        internal ChartModel chart;
        internal Direction position;
        internal ChartTextLabels.ChartLabel title;
        internal LabelStyle labelStyle;
        internal LabelLayout displayUnitLayout;
        internal ChartLineFormat lineFormat, majorGridlines, minorGridlines;
        internal double logBase = 10.0;

        // The scale.
        private double minValue, maxValue = 1.0, majorUnit, minorUnit, crossAt;
        private bool minAuto = true, maxAuto = true, majorUnitAuto = true, minorUnitAuto = true, baseUnitAuto = true;
        private bool tickLabelSpacingAuto = true;
        private ArrayList values = new ArrayList();
        private ArrayList savedValues;
        private double savedMinValue, savedMaxValue, savedMajorUnit, savedMinorUnit;

        // The measured labels.
        private float labelWidth, labelHeight, startOverhang, endOverhang;
        private int labelSide = 1;
        private LabelAlignment labelAlignment = LabelAlignment.Center;
        private LabelDock labelDock;
        private int majorTickLength = 5, minorTickLength = 3, labelGap = 2;
        private bool usesCombinedSeries, labelsCalculated;

        internal bool IsVisible = true;
        internal bool IsLogarithmic;
        internal bool IsPlotOrderReversed;
        internal bool AxisBetweenCategories = true;
        internal bool UsesAllSeries;
        // Scatter series mixed with others on the axis: the flag the placement step sets.
        internal bool HasMixedSeries { get { return usesCombinedSeries; } set { usesCombinedSeries = value; } }
        internal bool IsConstantInterval = true;
        private bool inverted;
        private System.Drawing.PointF startPoint, endPoint;
        internal AxisCategoryType CategoryType = AxisCategoryType.Auto;
        internal DateAxisUnit BaseUnitScale = DateAxisUnit.Days;
        internal DateAxisUnit MajorUnitScale = DateAxisUnit.Days;
        internal DateAxisUnit MinorUnitScale = DateAxisUnit.Days;
        internal TickLabelPosition TickLabelPosition = TickLabelPosition.NextToAxis;
        internal AxisCrossType CrossType = AxisCrossType.Automatic;
        internal TickMarkKind MajorTickMark = TickMarkKind.Outside;
        internal TickMarkKind MinorTickMark = TickMarkKind.None;
        internal int TickLabelSpacing = 1;
        internal int TickMarkSpacing = 1;

        internal ChartModel GetChart() { return chart; }
        internal ChartModel GetChartArea() { return chart; }
        internal ChartModel GetChartModel() { return chart; }

        /// <summary>
        /// Where the axis lies; the other names read the same position.
        /// </summary>
        internal Direction GetPosition() { return position; }
        internal Direction GetDirection() { return position; }

        /// <summary>
        /// Takes the position from the slot that the axis fills in its chart.
        /// </summary>
        internal void UpdatePosition()
        {
            if (chart == null)
                return;
            if (this == chart.categoryAxis) position = Direction.Bottom;
            else if (this == chart.valueAxis) position = Direction.Left;
            else if (this == chart.secondaryCategoryAxis) position = Direction.Top;
            else if (this == chart.secondaryValueAxis) position = Direction.Right;
            else if (this == chart.seriesAxis) position = Direction.Depth;
        }

        /// <summary>
        /// Whether the axis lies left or right of the plot, so that it runs vertically.
        /// </summary>
        internal bool IsVertical() { return position == Direction.Left || position == Direction.Right; }
        internal void SetLabelDock(LabelDock dock) { labelDock = dock; }

        internal bool IsPrimary { get { return position == Direction.Bottom || position == Direction.Left || position == Direction.Depth; } }
        internal bool IsOnPrimarySide { get { return IsPrimary; } }

        internal SeriesAxisGroups.AxisGroup GetAxisGroup()
        {
            return position == Direction.Top || position == Direction.Right ? SeriesAxisGroups.AxisGroup.Secondary : SeriesAxisGroups.AxisGroup.Primary;
        }

        internal bool IsValueAxis() { return chart != null && (this == chart.valueAxis || this == chart.secondaryValueAxis); }
        internal bool IsCategory { get { return !IsValueAxis() && position != Direction.Depth; } }

        /// <summary>
        /// The kind of the axis: 0 (Category) for a category axis, 1 for a value axis and 2 for the
        /// series axis.
        /// </summary>
        internal Resources2.AxisType GetAxisType()
        {
            if (position == Direction.Depth)
                return (Resources2.AxisType)2;
            return IsValueAxis() ? (Resources2.AxisType)1 : Resources2.AxisType.Category;
        }
        internal int GetLabelSource() { return (int)GetAxisType(); }
        internal int GetValuesSourceTableType() { return (int)GetAxisType(); }

        // The scale, under the names of each copy of the layout.
        internal double MinValue { get { return minValue; } set { minValue = value; } }
        internal double MaxValue { get { return maxValue; } set { maxValue = value; } }
        internal double MajorUnit { get { return majorUnit; } set { majorUnit = value; } }
        internal double MinorUnit { get { return minorUnit; } set { minorUnit = value; } }
        internal double CrossAt { get { return crossAt; } set { crossAt = value; } }
        internal double GetMinValue() { return minValue; }
        internal double GetMinimum() { return minValue; }
        internal double GetLowerLimit() { return minValue; }
        internal double GetScaleMinimum() { return minValue; }
        internal double GetMinimumAdjusted() { return minValue; }
        internal double AutoMinimum { get { return minValue; } }
        internal double PolarMinimum { get { return minValue; } }
        internal double RadarMinValue { get { return minValue; } }
        internal double GetMaxValue() { return maxValue; }
        internal double GetMaximum() { return maxValue; }
        internal double GetUpperLimit() { return maxValue; }
        internal double GetScaleMaximum() { return maxValue; }
        internal double GetMaximumAdjusted() { return maxValue; }
        internal double AutoMaximum { get { return maxValue; } }
        internal double PolarMaximum { get { return maxValue; } }
        internal double RadarMaxValue { get { return maxValue; } }
        internal double GetMajorUnit() { return majorUnit; }
        internal double GetScaleMajorUnit() { return majorUnit; }
        internal double GetMajorUnitAdjusted() { return majorUnit; }
        internal double AutoMajorUnit { get { return majorUnit; } }
        internal double PolarMajorUnit { get { return majorUnit; } }
        internal double RadarMajorUnit { get { return majorUnit; } }
        internal double GetMinorUnit() { return minorUnit; }
        internal double GetScaleMinorUnit() { return minorUnit; }
        internal double GetMinorUnitAdjusted() { return minorUnit; }
        internal double AutoMinorUnit { get { return minorUnit; } }
        internal double PolarMinorUnit { get { return minorUnit; } }
        internal double RadarMinorUnit { get { return minorUnit; } }
        internal double GetCrossing() { return crossAt; }
        internal double GetCrossValue() { return crossAt; }

        /// <summary>
        /// Where the other axis crosses this one; at the maximum it stands on the far side.
        /// </summary>
        internal bool CrossesAtMaximum { get { return CrossType == AxisCrossType.Maximum; } }
        internal bool IsMirrored { get { return CrossesAtMaximum; } }
        internal bool IsOnOppositeSide { get { return CrossesAtMaximum; } }

        // Which parts of the scale are automatic.
        internal bool IsMinValueAuto() { return minAuto; }
        internal bool IsMinimumAuto() { return minAuto; }
        internal bool IsAutoMin() { return minAuto; }
        internal bool IsMaxValueAuto() { return maxAuto; }
        internal bool IsMaximumAuto() { return maxAuto; }
        internal bool IsAutoMax() { return maxAuto; }
        internal bool IsMaxValueManual { get { return !maxAuto; } }
        internal bool IsMinorUnitAuto() { return minorUnitAuto; }
        internal bool IsMajorUnitAuto() { return majorUnitAuto; }
        internal bool GetAutoMajorUnit() { return majorUnitAuto; }
        internal bool GetAutoMinimum() { return minAuto; }
        internal bool GetAutoMaximum() { return maxAuto; }
        internal bool GetAutoScale() { return baseUnitAuto; }
        internal bool IsMinAuto() { return minAuto; }
        internal bool IsMaxAuto() { return maxAuto; }
        internal void SetMinAuto(bool value) { minAuto = value; }
        internal void SetMaxAuto(bool value) { maxAuto = value; }
        internal void SetMajorUnitAuto(bool value) { majorUnitAuto = value; }
        internal void SetMinorUnitAuto(bool value) { minorUnitAuto = value; }
        internal void SetAutoMinimum(bool value) { minAuto = value; }
        internal void SetAutoMaximum(bool value) { maxAuto = value; }
        internal void SetAutoMajorUnit(bool value) { majorUnitAuto = value; }
        internal void SetAutoScale(bool value) { baseUnitAuto = value; }
        internal void SetAutoMinMax(bool value) { minAuto = value; maxAuto = value; }
        internal bool IsAutoTickLabelSpacing() { return tickLabelSpacingAuto; }
        internal void SetAutoTickLabelSpacing(bool value) { tickLabelSpacingAuto = value; }

        /// <summary>
        /// Set when scatter series share the category axis with other series: the axis maximum
        /// then counts the points.
        /// </summary>
        internal bool HasScatterOverlay { get { return usesCombinedSeries; } set { usesCombinedSeries = value; } }
        internal bool HasFixedMaximum { get { return usesCombinedSeries; } }
        internal bool HasMaxValue { get { return usesCombinedSeries; } }

        /// <summary>
        /// Whether a zero value lies inside the scale, so that bars can start from it.
        /// </summary>
        internal bool AllowsZeroValue() { return minValue <= 0 && maxValue >= 0; }

        // The values at the labels: tick values of a value axis, categories of a category axis.
        internal ArrayList ScaleFlags { get { return values; } set { values = value; } }
        internal ArrayList TickValues { get { return values; } }
        internal ArrayList LabelValues { get { return values; } }
        internal ArrayList Values { get { return values; } }
        internal ArrayList Categories { get { return values; } }
        internal ArrayList Category { get { return values; } }
        internal ArrayList CategoryValues { get { return values; } }
        internal ArrayList AxisValues { get { return values; } }
        internal ArrayList Labels { get { return values; } set { values = value; } }
        internal ArrayList ScaleItems { get { return values; } }

        /// <summary>
        /// Whether the axis runs in the opposite direction to its default one.
        /// </summary>
        internal bool IsInverted { get { return inverted; } set { inverted = value; } }

        /// <summary>
        /// Whether the axis takes its categories from the series of both axis groups.
        /// </summary>
        internal bool IsShared { get { return UsesAllSeries; } set { UsesAllSeries = value; } }

        /// <summary>
        /// The two ends of the axis line, as laid out.
        /// </summary>
        internal void SetStartPoint(System.Drawing.PointF point) { startPoint = point; }
        internal void SetEndPoint(System.Drawing.PointF point) { endPoint = point; }
        internal bool HasCustomLabels() { return !IsValueAxis() && values.Count > 0; }

        // The scale kept before a relayout, to be put back afterwards.
        internal ArrayList SavedScaleFlags { get { return savedValues; } set { savedValues = value; } }
        internal double SavedMaxValue { get { return savedMaxValue; } set { savedMaxValue = value; } }
        internal double SavedMinValue { get { return savedMinValue; } set { savedMinValue = value; } }
        internal double SavedMajorUnit { get { return savedMajorUnit; } set { savedMajorUnit = value; } }
        internal double SavedMinorUnit { get { return savedMinorUnit; } set { savedMinorUnit = value; } }

        /// <summary>
        /// The logarithm of a value in the axis' base.
        /// </summary>
        internal double ToLogValue(double value) { return Math.Log(value) / Math.Log(logBase); }
        internal double ToLog(double value) { return ToLogValue(value); }
        internal double Logarithm(double value) { return ToLogValue(value); }
        internal double LogDoubleConvertor(double value) { return ToLogValue(value); }
        internal double ToLogScale(double value) { return ToLogValue(value); }

        /// <summary>
        /// The value that a logarithm in the axis' base stands for.
        /// </summary>
        internal double FromLogValue(double value) { return Math.Pow(logBase, value); }
        internal double ToLinearValue(double value) { return FromLogValue(value); }

        /// <summary>
        /// A value as it lies on the scale: its logarithm on a logarithmic axis.
        /// </summary>
        internal double ToAxisValue(double value) { return IsLogarithmic ? ToLogValue(value) : value; }

        /// <summary>
        /// Completes the scale: a major unit that splits the range into about five nice steps
        /// (1, 2 or 5 times a power of ten) when it is automatic or not set, and a minor unit of a
        /// fifth of it.
        /// </summary>
        internal void CalculateScale()
        {
            if (IsLogarithmic)
            {
                if (majorUnitAuto || majorUnit <= 0)
                    majorUnit = logBase;
                if (minorUnitAuto || minorUnit <= 0)
                    minorUnit = logBase;
                return;
            }
            if (majorUnitAuto || majorUnit <= 0)
            {
                double range = maxValue - minValue;
                if (range <= 0)
                    range = Math.Abs(maxValue) > 0 ? Math.Abs(maxValue) : 1.0;
                double step = range / 5.0;
                double power = Math.Pow(10.0, Math.Floor(Math.Log10(step)));
                double fraction = step / power;
                majorUnit = (fraction <= 1.0 ? 1.0 : fraction <= 2.0 ? 2.0 : fraction <= 5.0 ? 5.0 : 10.0) * power;
            }
            if (minorUnitAuto || minorUnit <= 0)
                minorUnit = majorUnit / 5.0;
        }

        /// <summary>
        /// Fills the label values from the minimum to the maximum, a major unit apart; on a
        /// logarithmic axis a factor of the major unit apart.
        /// </summary>
        internal void CalculateLabelValues()
        {
            values = new ArrayList();
            if (majorUnit <= 0)
                return;
            if (IsLogarithmic)
            {
                double factor = majorUnit > 1.0 ? majorUnit : logBase;
                for (double value = minValue > 0 ? minValue : 1.0; value <= maxValue * (1 + 1e-10); value *= factor)
                    values.Add(value);
                return;
            }
            int count = (int)Math.Floor((maxValue - minValue) / majorUnit + 1e-9);
            for (int i = 0; i <= count; i++)
                values.Add(Math.Round(minValue + i * majorUnit, 10));
        }

        /// <summary>
        /// The distance between two labels.
        /// </summary>
        internal double GetLabelInterval()
        {
            return IsLogarithmic ? majorUnit : majorUnit * (TickLabelSpacing > 0 ? TickLabelSpacing : 1);
        }

        /// <summary>
        /// Measures the widest and the tallest label with the label font.
        /// </summary>
        internal void CalculateLabelSize()
        {
            labelsCalculated = true;
            if (labelStyle == null || values.Count == 0)
                return;
            float width = 0f, height = 0f;
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(1, 1))
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                foreach (object value in values)
                {
                    System.Drawing.SizeF size = graphics.MeasureString(Convert.ToString(value, System.Globalization.CultureInfo.CurrentCulture), labelStyle.Font);
                    width = Math.Max(width, size.Width);
                    height = Math.Max(height, size.Height);
                }
            }
            labelWidth = width;
            labelHeight = height;
        }
        internal void SetLabelsCalculated(bool value) { labelsCalculated = value; }

        // The size of the widest and the tallest label, under the names of each copy.
        internal float LabelWidth { get { return labelWidth; } set { labelWidth = value; } }
        internal float LabelHeight { get { return labelHeight; } set { labelHeight = value; } }
        internal float TickLabelWidth { get { return labelWidth; } set { labelWidth = value; } }
        internal float TickLabelHeight { get { return labelHeight; } set { labelHeight = value; } }
        internal float LabelMaxWidth { get { return labelWidth; } set { labelWidth = value; } }
        internal float LabelMaxHeight { get { return labelHeight; } set { labelHeight = value; } }
        internal float CategoryLabelWidth { get { return labelWidth; } set { labelWidth = value; } }
        internal float CategoryLabelHeight { get { return labelHeight; } set { labelHeight = value; } }
        internal float MaxLabelWidth { get { return labelWidth; } set { labelWidth = value; } }
        internal float MaxLabelHeight { get { return labelHeight; } set { labelHeight = value; } }
        internal float LabelAreaWidth { get { return labelWidth; } set { labelWidth = value; } }
        internal float LabelAreaHeight { get { return labelHeight; } set { labelHeight = value; } }
        internal float AxisHeight { get { return labelHeight; } set { labelHeight = value; } }

        // How far the first and the last label reach past the ends of the axis.
        internal float StartOverhang { get { return startOverhang; } set { startOverhang = value; } }
        internal float EndOverhang { get { return endOverhang; } set { endOverhang = value; } }
        internal float LeadingOverhang { get { return startOverhang; } set { startOverhang = value; } }
        internal float TrailingOverhang { get { return endOverhang; } set { endOverhang = value; } }

        /// <summary>
        /// The side of the axis that the labels are drawn on: 0 none, 1 the low side, 2 the high side.
        /// </summary>
        internal int LabelSide { get { return labelSide; } set { labelSide = value; } }
        internal int LabelPosition { get { return labelSide; } set { labelSide = value; } }
        internal int TickLabelSide { get { return labelSide; } set { labelSide = value; } }

        internal LabelAlignment GetLabelAlignment() { return labelAlignment; }
        internal LabelAlignment GetBackdrop() { return labelAlignment; }
        internal LabelAlignment GetTextOptions() { return labelAlignment; }
        internal void SetLabelAlignment(LabelAlignment value) { labelAlignment = value; }

        // The tick marks.
        internal int GetMajorTickLength() { return majorTickLength; }
        internal int GetTickMarkLength() { return majorTickLength; }
        internal void SetMajorTickLength(int value) { majorTickLength = value; }
        internal int GetMinorTickLength() { return minorTickLength; }
        internal void SetMinorTickLength(int value) { minorTickLength = value; }

        /// <summary>
        /// The space between the tick marks and the labels.
        /// </summary>
        internal int GetLabelGap() { return labelGap; }

        /// <summary>
        /// The width of the axis line, in whole pixels.
        /// </summary>
        internal int GetLineWidth() { return lineFormat == null ? 1 : (int)Math.Ceiling(lineFormat.LineStyle.Width); }

        // The line of the axis and of its tick marks.
        internal ChartLineFormat GetLineFormat() { return lineFormat; }
        internal ChartLineFormat GetLinePen() { return lineFormat; }
        internal ChartLineFormat GetLineStyle() { return lineFormat; }
        internal ChartLineFormat GetPen() { return lineFormat; }
        internal ChartLineFormat GetAxisLine() { return lineFormat; }
        internal ChartLineFormat GetTickFormat() { return lineFormat; }
        internal ChartLineFormat GetMajorTickFormat() { return lineFormat; }
        internal ChartLineFormat GetLine() { return lineFormat; }
        internal ChartLineFormat GetLinePainter() { return lineFormat; }

        // The gridlines.
        internal ChartLineFormat GetMajorGridlines() { return majorGridlines; }
        internal ChartLineFormat GetMajorGridLines() { return majorGridlines; }
        internal ChartLineFormat GetMinorGridlines() { return minorGridlines; }
        internal ChartLineFormat GetMinorGridLines() { return minorGridlines; }
        internal ChartLineFormat GetGridLines() { return majorGridlines; }
        internal ChartLineFormat GetMajorFormat() { return majorGridlines; }
        internal ChartLineFormat GetMinorFormat() { return minorGridlines; }

        // The style of the tick labels.
        internal LabelStyle GetLabelStyle() { return labelStyle; }
        internal LabelStyle GetTickLabelStyle() { return labelStyle; }
        internal LabelStyle GetTickLabelFormat() { return labelStyle; }
        internal LabelStyle GetTickLabels() { return labelStyle; }
        internal LabelStyle TickLabels { get { return labelStyle; } }

        /// <summary>
        /// The number format of the tick labels.
        /// </summary>
        internal string GetNumberFormat() { return labelStyle == null ? null : labelStyle.GetNumberFormat(); }

        // The title and the display unit label.
        internal ChartTextLabels.ChartLabel GetTitle() { return title; }
        internal LabelLayout GetDisplayUnitLabel() { return displayUnitLayout; }
        internal LabelLayout GetDisplayUnitLayout() { return displayUnitLayout; }
        internal LabelLayout GetLabelLayout() { return displayUnitLayout; }
        internal LabelLayout GetDisplayUnit() { return displayUnitLayout; }
        internal LabelLayout GetDisplayUnits() { return displayUnitLayout; }
        internal LabelLayout GetUnitLabel() { return displayUnitLayout; }
    }
}
