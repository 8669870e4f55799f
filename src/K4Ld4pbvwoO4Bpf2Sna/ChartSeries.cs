using System.Drawing;
using ChartDataPoints;
using SeriesRendering;
using ChartEnums;
using Charting.BubbleSizing;
using ChartSeriesLists;
using DataPointFormatting;
using SeriesDataPoints;
using FieldEntryCollections;
using ChartLineFormats;
using DataPointMarkers;
using ChartSeriesItems;
using ChartFrameFormatting;
using DataLabelSettings;
using ChartFormattingModes;
using ChartRenderModels;
using SeriesErrorBars;
using SeriesAxisGroups;

namespace K4Ld4pbvwoO4Bpf2Sna
{
    /// <summary>
    /// One series of a chart: its chart type, its points and their formats.
    /// </summary>
    /// <remarks>
    /// Whoever builds the chart model from a chart fills the settings below; the layout and the
    /// renderers read them, several under more than one name.
    /// </remarks>
    internal class ChartSeries : SeriesItem
    {
        private ChartModel chart;

        private ChartSeriesList collection;

        private ChartType2 type;

        private ChartType2 renderType;

        private int index;

        private int plotOrder;

        private int colorIndex;

        private DataPointCollection points;

        private DataPoint defaultPoint;

        private DataPoint otherPoint;

        private DataPointFormat area;

        private ChartLineFormat line;

        private DataPointMarker marker;

        private DataLabel dataLabels;

        private SeriesErrorBar xErrorBar;

        private SeriesErrorBar yErrorBar;

        private EntryCollection trendlines;

        private ChartLineFormat dropLines;

        private ChartLineFormat highLowLines;

        private ChartLineFormat seriesLines;

        private ChartLineFormat leaderLines;

        private BarFill upBars;

        private BarFill downBars;

        // Settings of the series and of its chart group.
        internal string name = "";
        internal AxisGroup axisGroup = AxisGroup.Primary;
        internal bool visible = true;
        internal bool varyColors;
        internal bool usesStyleColors;
        internal bool hasHighLowLines;
        internal int firstSliceAngle;
        internal int secondPlotSize = 75;

        /// <summary>
        /// A series belongs to a chart and, once added, to one of its series collections; the layout
        /// also builds stand-alone series with no collection.
        /// </summary>
        internal ChartSeries(ChartModel chart, ChartSeriesList collection, ChartType2 type)
        {
            this.chart = chart;
            this.collection = collection;
            this.type = type;
            this.renderType = type;
            points = new DataPointCollection(chart, this);
            area = new DataPointFormat(chart, this, FillKind.DataPoint);
            line = new ChartLineFormat(chart);
            marker = new DataPointMarker(chart, this);
            dataLabels = new DataLabel(chart, this);
            xErrorBar = new SeriesErrorBar(chart, true);
            yErrorBar = new SeriesErrorBar(chart, false);
            trendlines = new EntryCollection(chart, this);
            dropLines = new ChartLineFormat(chart);
            highLowLines = new ChartLineFormat(chart);
            seriesLines = new ChartLineFormat(chart);
            leaderLines = new ChartLineFormat(chart);
            upBars = new BarFill(chart, this, FillKind.UpBars);
            downBars = new BarFill(chart, this, FillKind.DownBars);
            GapWidth = 150;
            DoughnutHoleSize = 50;
            BubbleScale = 100;
        }

        // The chart, and the collection the series was added to.
        internal ChartModel GetChart() { return chart; }
        internal ChartModel d459woTNm() { return chart; }
        internal ChartModel G9n8NNPJQ() { return chart; }
        internal ChartModel GetChartArea() { return chart; }
        internal ChartModel GetModel() { return chart; }
        internal ChartModel GetDataTable() { return chart; }
        internal void method_2(ChartModel value) { chart = value; }
        internal ChartSeriesList FDNLu3M7d() { return collection; }
        internal void method_26(ChartSeriesList value) { collection = value; }

        // The series' place: its index, its plot order and its colour slot, all set to the series'
        // position when the collection adds it.
        public void SetIndex(int value) { index = value; }
        public void SetPlotOrder(int value) { plotOrder = value; }
        public void SetColorIndex(int value) { colorIndex = value; }
        internal int GetIndex() { return index; }
        internal int GetSeriesIndex() { return index; }
        internal int bcJYru7wp() { return index; }
        internal int cyd() { return index; }
        /// <summary>
        /// The series index that the label entries of the bar painter carry first.
        /// </summary>
        internal int GetDataLabelPosition() { return index; }
        internal int GetPlotOrder() { return plotOrder; }
        internal int GetColorIndex() { return colorIndex; }

        /// <summary>
        /// Whether the series takes the chart style's colours (fill and line from one slot) rather
        /// than the workbook palette (lines eight slots after the fills).
        /// </summary>
        internal bool UsesStyleColors() { return usesStyleColors; }
        internal int GetPaletteIndex() { return usesStyleColors ? 1 : 0; }
        internal int GetStyleIndex() { return GetPaletteIndex(); }

        // The type as set, and the type the renderers draw it as.
        public ChartType2 Type
        {
            get { return type; }
            set { type = value; renderType = value; }
        }
        internal ChartType2 GetRenderType() { return renderType; }
        internal ChartType2 method_22() { return renderType; }
        internal ChartType2 GetChartType() { return renderType; }
        internal ChartType2 GetSeriesType() { return renderType; }
        internal ChartType2 GetResolvedType() { return renderType; }
        internal void SetRenderType(ChartType2 value) { renderType = value; }
        internal void method_23(ChartType2 value) { renderType = value; }

        /// <summary>
        /// Whether the series' type is one of the given types.
        /// </summary>
        internal bool IsOfType(params ChartType2[] types)
        {
            foreach (ChartType2 candidate in types)
            {
                if (candidate == type)
                    return true;
            }
            return false;
        }
        internal bool IsInGroup(params ChartType2[] types) { return IsOfType(types); }
        internal bool BNfuvV6Za(ChartType2[] types) { return IsOfType(types); }
        internal bool T9psCURnb(ChartType2[] types) { return IsOfType(types); }
        internal bool VdRu2fX6h(ChartType2[] types) { return IsOfType(types); }

        // The axis group.
        internal AxisGroup GetAxisGroup() { return axisGroup; }
        internal AxisGroup method_20() { return axisGroup; }
        internal AxisGroup method_21() { return axisGroup; }
        internal void method_21(AxisGroup value) { axisGroup = value; }
        public bool PlotOnSecondAxis { get { return axisGroup == AxisGroup.Secondary; } }

        // The name.
        internal string Name { get { return name; } set { name = value; } }
        internal object GetName() { return name; }
        internal string GetTitle() { return name; }
        internal object LonZKh2CN() { return name; }

        // The points.
        public DataPointCollection Points { get { return points; } }
        internal DataPointCollection GetPoints() { return points; }
        internal DataPointCollection GetDataPoints() { return points; }
        internal DataPointCollection GetPointList() { return points; }
        internal DataPointCollection GetValues() { return points; }
        internal DataPointCollection method_9() { return points; }
        internal DataPointCollection method_10() { return points; }

        /// <summary>
        /// The point that holds the series' own formats, which points without their own fall back to.
        /// </summary>
        internal DataPoint method_0()
        {
            if (defaultPoint == null)
                defaultPoint = new DataPoint(points, -1);
            return defaultPoint;
        }

        /// <summary>
        /// The point that stands for the combined "other" slice of a pie of pie or bar of pie.
        /// </summary>
        internal DataPoint GetOtherPoint()
        {
            if (otherPoint == null)
                otherPoint = new DataPoint(points, -1);
            return otherPoint;
        }

        // The formats of the series.
        internal DataPointFormat GetArea() { return area; }
        internal DataPointFormat GetSeriesFormat() { return area; }
        internal ChartLineFormat GetLine() { return line; }
        internal ChartLineFormat GetLineFormat() { return line; }
        internal ChartLineFormat GetBorderFormat() { return line; }
        internal ChartLineFormat method_5() { return line; }
        internal ChartLineFormat method_6() { return line; }
        internal DataPointMarker GetMarker() { return marker; }
        internal DataPointMarker Marker { get { return marker; } }
        internal DataPointMarker method_7() { return marker; }
        internal DataPointMarker method_8() { return marker; }
        internal DataLabel GetDataLabels() { return dataLabels; }
        internal DataLabel GetDataLabel() { return dataLabels; }
        internal DataLabel method_2() { return dataLabels; }
        internal SeriesErrorBar GetXErrorBar() { return xErrorBar; }
        internal SeriesErrorBar GetErrorBars() { return xErrorBar; }
        internal SeriesErrorBar GetYErrorBar() { return yErrorBar; }
        internal SeriesErrorBar GetErrorBar() { return yErrorBar; }
        internal SeriesErrorBar method_3() { return yErrorBar; }
        internal SeriesErrorBar method_4() { return yErrorBar; }
        internal EntryCollection method_11() { return trendlines; }
        internal EntryCollection GetTrendlines() { return trendlines; }
        internal EntryCollection GetTrendLines() { return trendlines; }

        // The lines and bars of the chart group, as the series carries them.
        internal ChartLineFormat GetDropLines() { return dropLines; }
        internal ChartLineFormat GetDropLineFormat() { return dropLines; }
        internal ChartLineFormat GetDropLinesFormat() { return dropLines; }
        internal ChartLineFormat method_12() { return dropLines; }
        internal ChartLineFormat method_13() { return dropLines; }
        internal ChartLineFormat GetHighLowLines() { return highLowLines; }
        internal ChartLineFormat GetHighLowLineFormat() { return highLowLines; }
        internal ChartLineFormat GetHighLowLinesFormat() { return highLowLines; }
        internal ChartLineFormat method_14() { return highLowLines; }
        internal ChartLineFormat GetSeriesLines() { return seriesLines; }
        internal ChartLineFormat GetSeriesLineFormat() { return seriesLines; }
        internal ChartLineFormat GetSeriesLinesFormat() { return seriesLines; }
        internal ChartLineFormat GetLeaderLineFormat() { return leaderLines; }
        internal BarFill GetUpBars() { return upBars; }
        internal BarFill GetUpBarFill() { return upBars; }
        internal BarFill GetUpBarFormat() { return upBars; }
        internal BarFill method_15() { return upBars; }
        internal BarFill method_16() { return upBars; }
        internal BarFill GetDownBars() { return downBars; }
        internal BarFill GetDownBarFill() { return downBars; }
        internal BarFill GetDownBarFormat() { return downBars; }
        internal BarFill method_17() { return downBars; }

        internal bool HasDropLines { get; set; }
        internal bool HasUpDownBars { get; set; }
        internal bool HasSeriesLines { get; set; }
        internal bool HasLeaderLines { get; set; }
        internal bool HasHighLowLines() { return hasHighLowLines; }
        internal bool ShowsHighLowLines() { return hasHighLowLines; }

        // Settings of the chart group.
        internal int GapWidth { get; set; }
        internal int Overlap { get; set; }
        internal bool Smooth { get; set; }
        internal int Explosion { get; set; }
        internal int DoughnutHoleSize { get; set; }
        internal int GetFirstSliceAngle() { return firstSliceAngle; }
        internal int GetSecondPlotSize() { return secondPlotSize; }
        internal Aspose.Cells.Charts.ChartSplitType SplitType { get; set; }
        internal double SplitValue { get; set; }
        internal int BubbleScale { get; set; }
        internal bool ShowNegativeBubbles { get; set; }
        internal BubbleSizeMode SizeRepresents { get; set; }
        internal BarShapeKind BarShape { get; set; }

        /// <summary>
        /// The measured size of the series' row header in the data table.
        /// </summary>
        internal Size Bt9B4TrlI { get; set; }

        /// <summary>
        /// Whether each point takes its own colour; the layout sets it from the group's setting.
        /// </summary>
        internal bool IsColorVaried { get; set; }

        /// <summary>
        /// The chart group's vary-colours setting.
        /// </summary>
        internal bool UsesVariedColors() { return varyColors; }
        internal bool HasVaryColorsDefault() { return varyColors; }

        /// <summary>
        /// Whether the series is plotted at all.
        /// </summary>
        internal bool method_29() { return visible; }

        /// <summary>
        /// Whether the series is plotted and has points to show.
        /// </summary>
        internal bool method_28() { return visible && points.Count > 0; }

        internal bool HasDataLabels() { return dataLabels.IsVisible(); }

        internal bool HasNoFill() { return area.Formatting == FormattingMode.None; }

        /// <summary>
        /// Whether the data labels show the series name alone, so one label stands for the series.
        /// </summary>
        internal bool method_39()
        {
            return dataLabels.IsSeriesNameShown && !dataLabels.IsValueShown && !dataLabels.IsCategoryNameShown && !dataLabels.IsPercentageShown;
        }

        /// <summary>
        /// Whether every point with a value has a numeric X value.
        /// </summary>
        internal bool HasNumericXValues()
        {
            for (int i = 0; i < points.Count; i++)
            {
                DataPoint point = points.GetPoint(i);
                if (point != null && !point.IsEmpty() && point.IsXValueMissing())
                    return false;
            }
            return true;
        }
        internal bool method_19() { return HasNumericXValues(); }

        /// <summary>
        /// Whether every point that is not empty holds a number as its Y value.
        /// </summary>
        internal bool IsValid()
        {
            for (int i = 0; i < points.Count; i++)
            {
                DataPoint point = points.GetPoint(i);
                if (point != null && !point.IsEmpty() && point.IsBlank())
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Whether the categories of the series are dates.
        /// </summary>
        internal bool HasDateCategories()
        {
            for (int i = 0; i < points.Count; i++)
            {
                DataPoint point = points.GetPoint(i);
                if (point != null && point.GetRawXValue() is System.DateTime)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Whether the series' values need a scale of their own: they are not stacked.
        /// </summary>
        internal bool HasOwnScale() { return !IsStacked() && !IsPercentStacked(); }

        // The kinds of chart a series is drawn as; each kind lists the type's names in all the
        // forms the renderers use.
        private static readonly ChartType2[] PieTypes =
        {
            ChartType2.Pie, ChartType2.pie, ChartType2.Pie3D, ChartType2.pie3D, ChartType2.PieExploded, ChartType2.ExplodedPie3D,
            ChartType2.Pie3DExploded, ChartType2.PiePie, ChartType2.PieOfPie, ChartType2.PieBar, ChartType2.BarOfPie,
            ChartType2.Doughnut, ChartType2.Doughnut3D, ChartType2.DoughnutExploded, ChartType2.combo_PieDonut,
            ChartType2.combo_PiePie, ChartType2.combo_PiePie3D, ChartType2.combo_PieExploded
        };

        private static readonly ChartType2[] CompositePieTypes =
        {
            ChartType2.PiePie, ChartType2.PieOfPie, ChartType2.PieBar, ChartType2.BarOfPie, ChartType2.combo_PiePie, ChartType2.combo_PiePie3D
        };

        private static readonly ChartType2[] RadarTypes =
        {
            ChartType2.Radar, ChartType2.radar, ChartType2.RadarWithDataMarkers, ChartType2.RadarWithMarkers, ChartType2.radarMarkers,
            ChartType2.RadarFilled, ChartType2.RadarArea
        };

        private static readonly ChartType2[] BubbleTypes =
        {
            ChartType2.Bubble, ChartType2.Bubble3D, ChartType2.BubbleChart, ChartType2.Bubble3DChart, ChartType2.bubble, ChartType2.bubble3DEffect
        };

        private static readonly ChartType2[] ScatterTypes =
        {
            ChartType2.Scatter, ChartType2.XYScatter, ChartType2.ScatterCurvesWithMarkers, ChartType2.ScatterCurves,
            ChartType2.ScatterLinesWithMarkers, ChartType2.ScatterLines, ChartType2.ScatterConnectedByLinesWithoutDataMarker,
            ChartType2.ScatterConnectedByLinesWithDataMarker, ChartType2.ScatterConnectedByCurvesWithoutDataMarker,
            ChartType2.ScatterConnectedByCurvesWithDataMarker, ChartType2.ScatterWithLines, ChartType2.ScatterWithLinesNoMarkers,
            ChartType2.ScatterSmooth, ChartType2.ScatterSmoothNoMarkers, ChartType2.ScatterSmoothWithMarkers
        };

        private static readonly ChartType2[] LineTypes =
        {
            ChartType2.Line, ChartType2.LineWithDataMarkers, ChartType2.LineStacked, ChartType2.LineStackedWithDataMarkers,
            ChartType2.Line100PercentStacked, ChartType2.Line100PercentStackedWithDataMarkers, ChartType2.StackedLine,
            ChartType2.PercentLine, ChartType2.LineStacked100, ChartType2.LineMarkers, ChartType2.LineMarkersStacked,
            ChartType2.LineMarkersStacked100, ChartType2.LineStacked100WithDataMarkers, ChartType2.StackedLineMarkers,
            ChartType2.StackedLine100, ChartType2.StackedLine100Markers, ChartType2.LinePercentStacked, ChartType2.LineWithMarkers,
            ChartType2.LineStackedWithMarkers, ChartType2.LinePercentStackedWithMarkers, ChartType2.LineSmooth,
            ChartType2.LineSmoothStacked, ChartType2.LineSmoothPercentStacked, ChartType2.Spline, ChartType2.StepLine,
            ChartType2.Curve, ChartType2.Line_MarkersStacked100Percent, ChartType2.Line_MarkersStacked, ChartType2.LineStacked100Percent,
            ChartType2.combo_LineMarkers, ChartType2.combo_LineMarkersStacked, ChartType2.combo_LineMarkersStacked100,
            ChartType2.combo_LineNoMarkers, ChartType2.combo_LineNoMarkersStacked, ChartType2.combo_LineNoMarkersStacked100,
            ChartType2.Radar, ChartType2.radar, ChartType2.RadarWithDataMarkers, ChartType2.RadarWithMarkers, ChartType2.radarMarkers,
            ChartType2.StockHighLowClose, ChartType2.StockOpenHighLowClose, ChartType2.StockVolumeHighLowClose, ChartType2.OHLCChart,
            ChartType2.HighLowBarChart, ChartType2.Stock_HighLow, ChartType2.Stock_OpenClose, ChartType2.Stock_Volume
        };

        private static readonly ChartType2[] StackedTypes =
        {
            ChartType2.StackedArea3D, ChartType2.StackedColumn3D, ChartType2.StackedCylinderColumn, ChartType2.StackedConeColumn,
            ChartType2.StackedPyramidColumn, ChartType2.StackedBar3D, ChartType2.StackedCylinderBar, ChartType2.StackedConeBar,
            ChartType2.StackedPyramidBar, ChartType2.StackedColumn, ChartType2.StackedBar, ChartType2.StackedLine, ChartType2.StackedArea,
            ChartType2.StackedCylinder, ChartType2.StackedCone, ChartType2.StackedPyramid, ChartType2.ColumnStacked, ChartType2.LineStacked,
            ChartType2.LineStackedWithDataMarkers, ChartType2.BarStacked, ChartType2.AreaStacked, ChartType2.Bar3DStacked,
            ChartType2.Column3DStacked, ChartType2.ConicalBarStacked, ChartType2.CylindricalBarStacked, ChartType2.PyramidBarStacked,
            ChartType2.Area3DStacked, ChartType2.ConeStacked, ChartType2.CylinderStacked, ChartType2.PyramidStacked,
            ChartType2.LineMarkersStacked, ChartType2.StackedLineMarkers, ChartType2.LineStackedWithMarkers, ChartType2.Line3DStacked,
            ChartType2.LineSmoothStacked, ChartType2.Line_MarkersStacked, ChartType2.combo_AreaStacked, ChartType2.combo_AreaStacked3D,
            ChartType2.combo_BarStacked, ChartType2.combo_BarStacked3D, ChartType2.combo_ColumnStacked, ChartType2.combo_ColumnStacked3D,
            ChartType2.combo_LineMarkersStacked, ChartType2.combo_LineNoMarkersStacked
        };

        private static readonly ChartType2[] PercentStackedTypes =
        {
            ChartType2.PercentArea3D, ChartType2.PercentColumn3D, ChartType2.PercentCylinderColumn, ChartType2.PercentConeColumn,
            ChartType2.PercentPyramidColumn, ChartType2.PercentBar3D, ChartType2.PercentCylinderBar, ChartType2.PercentConeBar,
            ChartType2.PercentPyramidBar, ChartType2.PercentColumn, ChartType2.PercentBar, ChartType2.PercentLine, ChartType2.PercentArea,
            ChartType2.PercentCylinder, ChartType2.PercentCone, ChartType2.PercentPyramid, ChartType2.Column100PercentStacked,
            ChartType2.Line100PercentStacked, ChartType2.Line100PercentStackedWithDataMarkers, ChartType2.Bar100PercentStacked,
            ChartType2.Area100PercentStacked, ChartType2.Bar3D100PercentStacked, ChartType2.Column3D100PercentStacked,
            ChartType2.ConicalBar100PercentStacked, ChartType2.CylindricalBar100PercentStacked, ChartType2.PyramidBar100PercentStacked,
            ChartType2.Area3D100PercentStacked, ChartType2.StackedColumn100, ChartType2.StackedArea100, ChartType2.StackedBar100,
            ChartType2.Cone100PercentStacked, ChartType2.Cylinder100PercentStacked, ChartType2.Pyramid100PercentStacked,
            ChartType2.LineStacked100, ChartType2.LineMarkersStacked100, ChartType2.LineStacked100WithDataMarkers,
            ChartType2.StackedLine100, ChartType2.StackedLine100Markers, ChartType2.LinePercentStacked, ChartType2.Column3DPercentStacked,
            ChartType2.ColumnPercentStacked, ChartType2.CylinderPercentStacked, ChartType2.ConePercentStacked,
            ChartType2.LinePercentStackedWithMarkers, ChartType2.Line3DPercentStacked, ChartType2.LineSmoothPercentStacked,
            ChartType2.BarStacked100, ChartType2.ColumnStacked100, ChartType2.PercentStackedBar, ChartType2.PercentStackedColumn,
            ChartType2.Line_MarkersStacked100Percent, ChartType2.LineStacked100Percent, ChartType2.combo_LineMarkersStacked100,
            ChartType2.combo_LineMarkersStacked1003D, ChartType2.combo_LineNoMarkersStacked100, ChartType2.combo_LineNoMarkersStacked1003D
        };

        /// <summary>
        /// The stacked types whose values add up as one running total (lines and areas) rather than
        /// positive and negative values stacking apart (columns and bars).
        /// </summary>
        private static readonly ChartType2[] RunningTotalTypes =
        {
            ChartType2.StackedArea3D, ChartType2.PercentArea3D, ChartType2.StackedLine, ChartType2.PercentLine, ChartType2.StackedArea,
            ChartType2.PercentArea, ChartType2.LineStacked, ChartType2.LineStackedWithDataMarkers, ChartType2.Line100PercentStacked,
            ChartType2.Line100PercentStackedWithDataMarkers, ChartType2.AreaStacked, ChartType2.Area100PercentStacked,
            ChartType2.Area3DStacked, ChartType2.Area3D100PercentStacked, ChartType2.StackedArea100, ChartType2.LineStacked100,
            ChartType2.LineMarkersStacked, ChartType2.LineMarkersStacked100, ChartType2.LineStacked100WithDataMarkers,
            ChartType2.StackedLineMarkers, ChartType2.StackedLine100, ChartType2.StackedLine100Markers, ChartType2.LinePercentStacked,
            ChartType2.LineStackedWithMarkers, ChartType2.LinePercentStackedWithMarkers, ChartType2.Line3DStacked,
            ChartType2.Line3DPercentStacked, ChartType2.LineSmoothStacked, ChartType2.LineSmoothPercentStacked,
            ChartType2.Line_MarkersStacked100Percent, ChartType2.Line_MarkersStacked, ChartType2.LineStacked100Percent,
            ChartType2.combo_AreaStacked, ChartType2.combo_AreaStacked3D, ChartType2.combo_LineMarkersStacked,
            ChartType2.combo_LineMarkersStacked100, ChartType2.combo_LineMarkersStacked1003D, ChartType2.combo_LineNoMarkersStacked,
            ChartType2.combo_LineNoMarkersStacked100, ChartType2.combo_LineNoMarkersStacked1003D
        };

        private static bool In(ChartType2 value, ChartType2[] types)
        {
            return System.Array.IndexOf(types, value) >= 0;
        }

        /// <summary>
        /// The place a data label left automatic takes: best fit on pies, right of the point on
        /// lines, scatter and bubbles, in the middle of stacked bars, outside the end of other bars.
        /// </summary>
        internal static DataLabelPositions.LabelPosition GetDefaultLabelPosition(ChartType2 chartType)
        {
            if (In(chartType, PieTypes))
                return DataLabelPositions.LabelPosition.BestFit;
            if (In(chartType, LineTypes) || In(chartType, ScatterTypes) || In(chartType, BubbleTypes))
                return DataLabelPositions.LabelPosition.Right;
            if (In(chartType, StackedTypes) || In(chartType, PercentStackedTypes))
                return DataLabelPositions.LabelPosition.Center;
            return DataLabelPositions.LabelPosition.OutsideEnd;
        }

        internal bool IsPieLike() { return In(type, PieTypes); }
        internal bool method_35() { return IsPieLike(); }
        internal bool method_37() { return IsPieLike(); }

        /// <summary>
        /// Whether the series is a pie of pie or a bar of pie.
        /// </summary>
        internal bool IsCompositePie() { return In(type, CompositePieTypes); }

        internal bool IsRadar() { return In(type, RadarTypes); }
        internal bool method_34() { return IsRadar(); }

        /// <summary>
        /// Whether the points are placed by their X values: scatter and bubble series.
        /// </summary>
        internal bool IsScatterChart()
        {
            return In(type, ScatterTypes) || In(type, BubbleTypes) || renderType == ChartType2.Scatter || renderType == ChartType2.Bubble;
        }
        internal bool IsPrinting() { return IsScatterChart(); }
        internal bool method_36() { return IsScatterChart(); }
        internal bool method_38() { return IsScatterChart(); }

        /// <summary>
        /// Whether the series is drawn as a line with markers, and so keyed by a line in the legend.
        /// </summary>
        internal bool IsLineType() { return In(type, LineTypes) || In(type, ScatterTypes); }
        internal bool method_26() { return IsLineType(); }
        internal bool method_27() { return IsLineType(); }

        // Stacking.
        internal bool IsStacked() { return In(type, StackedTypes); }
        internal bool method_30() { return IsStacked(); }
        internal bool IsPercentStacked() { return In(type, PercentStackedTypes); }
        internal bool method_31() { return IsPercentStacked(); }
        internal bool method_32() { return IsPercentStacked(); }
        internal bool IsStackedRunningTotal() { return IsStacked() && In(type, RunningTotalTypes); }
        internal bool IsPercentRunningTotal() { return IsPercentStacked() && In(type, RunningTotalTypes); }
        internal bool method_33() { return IsPercentRunningTotal(); }

        // Automatic colours: the formats left automatic take the series' slot of the palette.
        private Color GetAutomaticColor(bool forLine)
        {
            int slot = colorIndex;
            if (forLine && !usesStyleColors)
                slot += 8;
            return chart.lrNZ70LIH(usesStyleColors).GetColor(slot);
        }

        internal void PrepareFill()
        {
            area.SetAutomaticColor(GetAutomaticColor(false));
        }

        internal void PrepareLine()
        {
            if (line.Formatting == FormattingMode.Automatic)
                line.Color = GetAutomaticColor(true);
        }

        internal void PrepareMarker()
        {
            Color color = GetAutomaticColor(true);
            marker.GetFill().SetAutomaticColor(color);
            if (marker.GetBorder().Formatting == FormattingMode.Automatic)
                marker.GetBorder().Color = color;
        }

        /// <summary>
        /// Brings the automatic colours of the points into their formats.
        /// </summary>
        internal void PrepareFormat()
        {
            for (int i = 0; i < points.Count; i++)
            {
                DataPoint point = points.GetPoint(i);
                if (point != null)
                    point.GetArea().SetAutomaticColor(IsColorVaried ? chart.lrNZ70LIH(usesStyleColors).GetColor(colorIndex + i) : GetAutomaticColor(false));
            }
        }

        internal void InitializeSeriesColorProperties() { PrepareFill(); PrepareFormat(); }
        internal void InitializeLineStyleProperties() { PrepareLine(); }
        internal void InitializeMarkerProperties() { PrepareMarker(); }

        /// <summary>
        /// Gives the label font the colour of the chart's text when it has none of its own.
        /// </summary>
        internal void InitializeLabelProperties()
        {
            BarFill frame = dataLabels.method_0();
            if (frame.FontColor.IsEmpty)
                frame.FontColor = Color.Black;
        }

        /// <summary>
        /// Hands back the brushes that the fills made while the series was drawn.
        /// </summary>
        internal void DisposeBrushes()
        {
            area.GetGradient().Dispose();
            for (int i = 0; i < points.Count; i++)
            {
                DataPoint point = points.GetPoint(i);
                if (point != null)
                    point.GetArea().GetGradient().Dispose();
            }
        }
    }
}
