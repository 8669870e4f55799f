using System.Collections;
using System.Drawing;
using ChartEnums;
using ChartAxisModel;
using ChartSeriesLists;
using ChartGeometry;
using RenderTargets;
using ChartEntryHolders;
using ChartFrameFormatting;

namespace ChartRenderModels
{
    /// <summary>
    /// The chart that the layout and the renderers work on: its series, axes, legend, data table and
    /// plot area.
    /// </summary>
    internal class ChartModel
    {
        // The parts of the chart. Whoever builds the model from a chart fills them in; the layout
        // and the renderers read them through the accessors below, several of which are other
        // names for the same part.
        internal Aspose.Cells.Charts.Chart chart;
        internal RenderContext renderContext;
        internal NumberFormatCultures.NumberFormatCulture numberSettings;
        internal Axis2 categoryAxis, valueAxis, secondaryCategoryAxis, secondaryValueAxis, seriesAxis;
        internal ChartSeriesList series;
        internal AxisExtent plotArea;
        internal Charting.AreaBounds.ChartAreaMetrics plotMetrics;
        internal BarFill chartAreaFrame, plotAreaFrame, backWall, sideWall, floor;
        internal LegendEntryHost legend;
        internal Charting.DataTables.ChartDataTableHost dataTable;
        internal ChartTextLabels.ChartLabel title;
        internal PieChartLabeling.PieLayoutEngine pieLayout;
        internal Defaults.ColorPalette defaultPalette;
        internal ArrayList palettes = new ArrayList();
        internal Hashtable colorSchemes = new Hashtable();
        internal bool date1904;
        internal bool singleSeriesMode;
        internal int style = 2;
        internal float labelsMinorUnit;

        private int outerLeft, outerTop, outerWidth, outerHeight;
        internal RectangleF innerBounds;
        private int primaryPlotSize, secondaryPlotSize, plotGap;
        private bool isLaidOut;
        private bool usesCombinedScale;
        private Axis2 combinedScaleAxis;

        // The chart's size in pixels, and its 3-D view.
        internal int Width;
        internal int Height;
        internal int Rotation;
        internal int Elevation;
        internal int DepthPercent = 100;
        internal int GapDepth = 150;
        internal int GapWidth = 150;
        internal float HeightPercent = 100f;
        internal bool AutoScaling = true;
        internal bool CircularUsePolygons;
        internal ChartType2 Type;
        internal bool IsDataTableShown;
        internal bool IsInnerMode;
        internal bool IsLegendShown;
        internal double CombinedMaximum;
        internal double CombinedMinimum;
        internal Rectangle Bt9B4TrlI;

        internal bool IsAutoScaled { get { return AutoScaling; } }

        internal Aspose.Cells.Charts.Chart GetChart() { return chart; }
        internal Aspose.Cells.Charts.Chart method_16() { return chart; }

        internal RenderContext GetRenderContext() { return renderContext; }
        internal RenderContext GetGraphics() { return renderContext; }

        /// <summary>
        /// The number format settings that labels are formatted with.
        /// </summary>
        internal NumberFormatCultures.NumberFormatCulture GetFormatSettings() { return numberSettings; }
        internal NumberFormatCultures.NumberFormatCulture GetCulture() { return numberSettings; }
        internal NumberFormatCultures.NumberFormatCulture GetFormatContext() { return numberSettings; }
        internal NumberFormatCultures.NumberFormatCulture GetFormatProvider() { return numberSettings; }
        internal NumberFormatCultures.NumberFormatCulture GetDataHandler() { return numberSettings; }
        internal NumberFormatCultures.NumberFormatCulture GetLabelFormat() { return numberSettings; }
        internal NumberFormatCultures.NumberFormatCulture GetNumberFormat() { return numberSettings; }
        internal NumberFormatCultures.NumberFormatCulture GetWorkbook() { return numberSettings; }

        /// <summary>
        /// Whether dates count from 1904 rather than 1900.
        /// </summary>
        internal bool IsDate1904() { return date1904; }
        internal bool UsesDate1904() { return date1904; }
        internal bool UsesDateCategories() { return date1904; }
        internal bool GetDateSystem() { return date1904; }
        internal bool GetUnitOptions() { return date1904; }
        internal bool Use1904DateSystem() { return date1904; }
        internal bool GetDateBase() { return date1904; }
        internal bool GetReferenceDate() { return date1904; }
        internal bool GetTickOffset() { return date1904; }

        // The primary category axis.
        internal Axis2 GetCategoryAxis() { return categoryAxis; }
        internal Axis2 method_1() { return categoryAxis; }
        internal Axis2 GetPrimaryCategoryAxis() { return categoryAxis; }
        internal Axis2 GetPrimaryXAxis() { return categoryAxis; }
        internal Axis2 CategoryAxis { get { return categoryAxis; } }

        // The primary value axis.
        internal Axis2 GetValueAxis() { return valueAxis; }
        internal Axis2 method_9() { return valueAxis; }
        internal Axis2 GetPrimaryValueAxis() { return valueAxis; }
        internal Axis2 GetPrimaryYAxis() { return valueAxis; }
        internal Axis2 GetPrimaryAxis() { return valueAxis; }
        internal Axis2 ValueAxis { get { return valueAxis; } }
        internal Axis2 GetRadialAxis() { return valueAxis; }
        internal Axis2 GetAxisX() { return categoryAxis; }
        internal Axis2 GetPlotOptions() { return categoryAxis; }

        // The secondary category axis.
        internal Axis2 GetSecondaryCategoryAxis() { return secondaryCategoryAxis; }
        internal Axis2 method_2() { return secondaryCategoryAxis; }
        internal Axis2 GetSecondaryXAxis() { return secondaryCategoryAxis; }
        internal Axis2 GetSecondCategoryAxis() { return secondaryCategoryAxis; }
        internal Axis2 GetSecondaryCategoryAxisOptions() { return secondaryCategoryAxis; }

        // The secondary value axis.
        internal Axis2 GetSecondaryValueAxis() { return secondaryValueAxis; }
        internal Axis2 method_10() { return secondaryValueAxis; }
        internal Axis2 GetSecondaryYAxis() { return secondaryValueAxis; }
        internal Axis2 GetSecondValueAxis() { return secondaryValueAxis; }
        internal Axis2 GetSecondaryAxis() { return secondaryValueAxis; }

        // The series (depth) axis of 3-D charts.
        internal Axis2 GetSeriesAxis() { return seriesAxis; }
        internal Axis2 method_11() { return seriesAxis; }

        /// <summary>
        /// The series of the chart; made on first use.
        /// </summary>
        internal ChartSeriesList GetSeries()
        {
            if (series == null)
                series = new ChartSeriesList(this);
            return series;
        }
        internal ChartSeriesList GetSeriesCollection() { return GetSeries(); }
        internal ChartSeriesList method_7() { return GetSeries(); }
        internal ChartSeriesList GetDataArea() { return GetSeries(); }
        internal ChartSeriesList NSeries { get { return GetSeries(); } }
        internal ChartSeriesList GetSeriesList() { return GetSeries(); }
        internal ChartSeriesList GetCategoryData() { return GetSeries(); }
        internal ChartSeriesList GetCategorySource() { return GetSeries(); }
        internal ChartSeriesList GetCategoryCache() { return GetSeries(); }
        internal ChartSeriesList GetData() { return GetSeries(); }
        internal ChartSeriesList GetDataSource() { return GetSeries(); }

        /// <summary>
        /// The number of categories: the most points that a series has.
        /// </summary>
        internal int GetCategoryCount() { return GetSeries().Count == 0 ? 0 : GetSeries().MaxPointCount(); }

        /// <summary>
        /// Whether the chart is a radar chart, whose value axis runs out from the centre.
        /// </summary>
        internal bool IsRadarChart
        {
            get { return Type == ChartType2.Radar || Type == ChartType2.RadarWithMarkers || Type == ChartType2.RadarWithDataMarkers || Type == ChartType2.RadarFilled || Type == ChartType2.RadarArea; }
        }

        /// <summary>
        /// The plot area as a box: its left, top, width, height and depth. Made on first use.
        /// </summary>
        internal AxisExtent GetPlotArea()
        {
            if (plotArea == null)
                plotArea = new AxisExtent(this);
            return plotArea;
        }
        internal AxisExtent GetExtent() { return GetPlotArea(); }
        internal AxisExtent GetPlotBox() { return GetPlotArea(); }
        internal AxisExtent GetProjection() { return GetPlotArea(); }
        internal AxisExtent Get3DWorld() { return GetPlotArea(); }

        /// <summary>
        /// The metrics of the bars and of the depth of the plot area. Made on first use.
        /// </summary>
        internal Charting.AreaBounds.ChartAreaMetrics method_13()
        {
            if (plotMetrics == null)
                plotMetrics = new Charting.AreaBounds.ChartAreaMetrics(this);
            return plotMetrics;
        }

        // The frame of the whole chart area.
        internal BarFill GetChartArea() { return chartAreaFrame; }
        internal BarFill method_3() { return chartAreaFrame; }

        // The frame of the plot area.
        internal BarFill GetFrame() { return plotAreaFrame; }
        internal BarFill method_8() { return plotAreaFrame; }
        internal BarFill GetPlotLayout() { return plotAreaFrame; }
        internal BarFill PlotArea { get { return plotAreaFrame; } }

        // The walls and the floor of 3-D charts.
        internal BarFill GetBackWall() { return backWall; }
        internal BarFill GetWalls() { return backWall; }
        internal BarFill GetSideWall() { return sideWall; }
        internal BarFill GetFloor() { return floor; }

        // The legend, the data table and the title.
        internal LegendEntryHost GetLegend() { return legend; }
        internal LegendEntryHost method_6() { return legend; }
        internal Charting.DataTables.ChartDataTableHost GetDataTable() { return dataTable; }
        internal Charting.DataTables.ChartDataTableHost method_4() { return dataTable; }
        internal Charting.DataTables.ChartDataTableHost GetDataTableElement() { return dataTable; }
        internal Charting.DataTables.ChartDataTableHost ChartDataTable { get { return dataTable; } }
        internal ChartTextLabels.ChartLabel GetTitle() { return title; }
        internal ChartTextLabels.ChartLabel method_12() { return title; }

        /// <summary>
        /// The layout of the labels of a pie chart.
        /// </summary>
        internal PieChartLabeling.PieLayoutEngine GetLayoutOptions() { return pieLayout; }

        /// <summary>
        /// The chart style number (1 to 48) that picks the theme colours of the series.
        /// </summary>
        internal int GetStyle() { return style; }

        /// <summary>
        /// The palette at the given index, or the default palette when there is none there.
        /// </summary>
        internal Defaults.ColorPalette GetPalette(int index)
        {
            if (index >= 0 && index < palettes.Count && palettes[index] != null)
                return (Defaults.ColorPalette)palettes[index];
            if (defaultPalette == null)
                defaultPalette = new Defaults.ColorPalette();
            return defaultPalette;
        }
        internal Defaults.ColorPalette lrNZ70LIH(int index) { return GetPalette(index); }

        /// <summary>
        /// The palette a series is coloured from: the chart style's (palette 1) when it takes the
        /// style's colours, else the workbook's (palette 0).
        /// </summary>
        internal Defaults.ColorPalette lrNZ70LIH(bool styleColors) { return GetPalette(styleColors ? 1 : 0); }
        internal Defaults.ColorPalette GetSeriesStyle(int index) { return GetPalette(index); }

        /// <summary>
        /// The palette that series of the given type are coloured from: the one set for the type,
        /// else the default palette.
        /// </summary>
        internal Defaults.ColorPalette GetColorScheme(ChartType2 type)
        {
            Defaults.ColorPalette palette = (Defaults.ColorPalette)colorSchemes[type];
            return palette != null ? palette : GetPalette(-1);
        }

        /// <summary>
        /// Whether each series is drawn on its own rather than stacked with the others.
        /// </summary>
        internal bool method_30() { return singleSeriesMode; }
        internal bool IsSingleSeriesMode() { return singleSeriesMode; }
        internal bool PlotsSeriesSeparately() { return singleSeriesMode; }
        internal bool ShowsSingleSeries() { return singleSeriesMode; }

        /// <summary>
        /// Whether the layout has run; it then is not run again before drawing.
        /// </summary>
        internal bool IsLaidOut { get { return isLaidOut; } set { isLaidOut = value; } }
        internal bool IsCalculated { get { return isLaidOut; } set { isLaidOut = value; } }
        internal bool KK3cWAFQ8 { get { return isLaidOut; } set { isLaidOut = value; } }
        internal bool fxUNKu8Ukf { get { return isLaidOut; } set { isLaidOut = value; } }

        /// <summary>
        /// Whether both axis groups are scaled from one combined range, held on CombinedScaleAxis.
        /// </summary>
        internal bool UsesCombinedScale { get { return usesCombinedScale; } set { usesCombinedScale = value; } }
        internal bool hBxiK3GQh { get { return usesCombinedScale; } set { usesCombinedScale = value; } }
        internal bool jodz1UgRl { get { return usesCombinedScale; } set { usesCombinedScale = value; } }
        internal bool UseSingleValueAxis { get { return usesCombinedScale; } set { usesCombinedScale = value; } }
        internal Axis2 CombinedScaleAxis { get { return combinedScaleAxis; } set { combinedScaleAxis = value; } }
        internal Axis2 cnm { get { return combinedScaleAxis; } set { combinedScaleAxis = value; } }
        internal Axis2 aBTNJJnNsh { get { return combinedScaleAxis; } set { combinedScaleAxis = value; } }
        internal Axis2 SharedValueAxis { get { return combinedScaleAxis; } set { combinedScaleAxis = value; } }
        internal double O9qgjv49Q { get { return CombinedMaximum; } set { CombinedMaximum = value; } }
        internal double Z5H6T42xH { get { return CombinedMinimum; } set { CombinedMinimum = value; } }

        /// <summary>
        /// The outer rectangle of the plot area, which holds the axis labels and titles.
        /// </summary>
        internal int OuterLeft { get { return outerLeft; } set { outerLeft = value; } }
        internal int OuterTop { get { return outerTop; } set { outerTop = value; } }
        internal int OuterWidth { get { return outerWidth; } set { outerWidth = value; } }
        internal int OuterHeight { get { return outerHeight; } set { outerHeight = value; } }
        internal int cwh { get { return outerLeft; } set { outerLeft = value; } }
        internal int QJuNtUDJdD { get { return outerTop; } set { outerTop = value; } }
        internal int YxsN8MsAAe { get { return outerWidth; } set { outerWidth = value; } }
        internal int FAbNXpY5md { get { return outerHeight; } set { outerHeight = value; } }

        internal void SetInnerLayout(int x, int y, int width, int height)
        {
            outerLeft = x;
            outerTop = y;
            outerWidth = width;
            outerHeight = height;
        }
        internal void SetOuterBounds(Rectangle bounds) { SetInnerLayout(bounds.X, bounds.Y, bounds.Width, bounds.Height); }
        internal void method_28(Rectangle bounds) { SetOuterBounds(bounds); }

        /// <summary>
        /// The inner rectangle of the plot area, where the series are drawn.
        /// </summary>
        internal void SetInnerBounds(RectangleF bounds) { innerBounds = bounds; }
        internal void SetPlotRectangle(RectangleF bounds) { innerBounds = bounds; }
        internal void method_24(RectangleF bounds) { innerBounds = bounds; }

        /// <summary>
        /// The whole chart, from the origin, in pixels.
        /// </summary>
        internal Rectangle cwj() { return new Rectangle(0, 0, Width, Height); }
        internal Rectangle GetClientBounds() { return cwj(); }
        internal Rectangle ChartArea { get { return cwj(); } }

        /// <summary>
        /// Whether the chart is drawn in 3-D: its type is one of the 3-D types (3-D columns, bars,
        /// areas, lines, pies, cylinders, cones, surfaces).
        /// </summary>
        internal bool Is3D()
        {
            string name = Type.ToString();
            return name.IndexOf("3D", System.StringComparison.OrdinalIgnoreCase) >= 0
                || name.IndexOf("Cylind", System.StringComparison.OrdinalIgnoreCase) >= 0
                || name.IndexOf("Cone", System.StringComparison.OrdinalIgnoreCase) >= 0
                || name.IndexOf("Conical", System.StringComparison.OrdinalIgnoreCase) >= 0
                || (name.IndexOf("Surface", System.StringComparison.OrdinalIgnoreCase) >= 0 && name.IndexOf("Contour", System.StringComparison.OrdinalIgnoreCase) < 0);
        }
        internal bool BNfuvV6Za() { return Is3D(); }

        // The drawing options, under the names the renderers read them by.
        private ChartOptions options;
        internal ChartOptions GetOptions() { if (options == null) options = new ChartOptions(this); return options; }
        internal ChartOptions GetAxisSettings() { return GetOptions(); }
        internal ChartOptions GetSettings() { return GetOptions(); }
        internal ChartOptions GetArea3DStyle() { return GetOptions(); }
        internal bool Cf9ZKVHor() { return Is3D(); }

        // The sizes of the two plots of a pie-of-pie or bar-of-pie chart, and the gap between them.
        internal int GetPrimaryRadius() { return primaryPlotSize; }
        internal int GetPrimaryPlotSize() { return primaryPlotSize; }
        internal int GetPrimaryPieSize() { return primaryPlotSize; }
        internal void SetPrimaryRadius(int value) { primaryPlotSize = value; }
        internal void SetPrimaryPlotSize(int value) { primaryPlotSize = value; }
        internal int GetSecondaryRadius() { return secondaryPlotSize; }
        internal int GetSecondaryPlotSize() { return secondaryPlotSize; }
        internal int GetSecondaryPieSize() { return secondaryPlotSize; }
        internal void SetSecondaryRadius(int value) { secondaryPlotSize = value; }
        internal void SetSecondaryPlotSize(int value) { secondaryPlotSize = value; }
        internal int GetGap() { return plotGap; }
        internal int GetPieGap() { return plotGap; }
        internal void SetGap(int value) { plotGap = value; }
        internal void SetPlotGap(int value) { plotGap = value; }

        internal void Set_HeightPercent(float value) { labelsMinorUnit = value; }
        internal void method_26(float value) { labelsMinorUnit = value; }

        internal float GetLabelsMinorUnit() { return labelsMinorUnit; }
        internal float method_25() { return labelsMinorUnit; }
    }
}
