using System.Collections;
using Aspose.Cells.Drawing;
using System.Runtime.InteropServices;
using AxisKinds;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents a chart: its series, axes, titles and the shape that places it on a sheet.
    /// </summary>
    [ComVisible(true)]
    public class Chart
    {
        private Worksheet worksheet;

        private ChartShape chartObject;

        /// <summary>
        /// The shapes drawn inside the chart, null until the chart has any.
        /// </summary>
        private ShapeCollection shapes;

        private ChartType type = ChartType.Column;

        private bool typeFromGroups;

        private string name;

        private SeriesCollection nSeries;

        private ChartGroups.ChartGroupCollection chartGroups;

        private Axis categoryAxis;

        private Axis valueAxis;

        private Axis secondCategoryAxis;

        private Axis secondValueAxis;

        private Axis seriesAxis;

        private Title title;

        private Legend legend;

        private bool showLegend = true;

        private ChartDataTable chartDataTable;

        private bool showDataTable;

        private ChartFrame chartArea;

        private ChartFrame plotArea;

        private Walls backWall;

        private Walls sideWall;

        private Floor floor;

        private int style = 2;

        private int rotationAngle = 20;

        private int elevation = 15;

        private int perspective = 30;

        private int heightPercent = 100;

        private int depthPercent = 100;

        private int gapDepth = 150;

        private bool rightAngleAxes = true;

        private bool autoScaling = true;

        private bool wallsAndGridlines2D;

        private bool plotVisibleCells = true;

        private PlotEmptyCellsType plotEmptyCellsType = PlotEmptyCellsType.NotPlotted;

        private bool isRectangularCornered = true;

        /// <summary>
        /// The plot option flags of the binary chart, and the record last written from them.
        /// </summary>
        private int plotOptions;

        private PlotOptionsRecords.PlotOptionsRecord plotOptionsRecord;

        private ChartRefreshModes.ChartRefreshMode refreshMode;

        private ChartExtraData extraData;

        private ArrayList relatedParts;

        private PageSetup pageSetup;

        private bool sizeWithWindow;

        private ChartTheme theme;

        internal Chart(Worksheet worksheet)
        {
            this.worksheet = worksheet;
            this.chartObject = new ChartShape(worksheet.Shapes);
            this.chartObject.SetChart(this);
        }

        /// <summary>
        /// A chart whose shape sits in the given shapes (the shapes of another chart).
        /// </summary>
        internal Chart(Worksheet worksheet, ShapeCollection shapes)
        {
            this.worksheet = worksheet;
            this.chartObject = new ChartShape(shapes);
            this.chartObject.SetChart(this);
        }

        /// <summary>
        /// A new chart of the given type with its primary axes, as a sheet's chart collection adds it.
        /// </summary>
        internal Chart(Worksheet worksheet, ChartType type) : this(worksheet)
        {
            this.type = type;
            this.categoryAxis = new Axis(AxisFlag.Category, true, this);
            this.valueAxis = new Axis(AxisFlag.Value, true, this);
            this.valueAxis.MajorGridLines.IsVisible = !ChartCollection.IsPieType(type);
        }

        internal Worksheet GetWorksheet()
        {
            return this.worksheet;
        }

        /// <summary>
        /// The theme colours the chart is drawn with.
        /// </summary>
        internal ChartTheme GetTheme()
        {
            if (this.theme == null)
            {
                this.theme = new ChartTheme(this);
            }
            return this.theme;
        }

        internal WorksheetCollection GetWorksheets()
        {
            return this.worksheet == null ? null : this.worksheet.GetWorksheets();
        }

        /// <summary>
        /// The chart collection of the chart's sheet.
        /// </summary>
        internal ChartCollection GetChartCollection()
        {
            return this.worksheet == null ? null : this.worksheet.Charts;
        }

        /// <summary>
        /// The shape that places the chart on its sheet.
        /// </summary>
        public ChartShape ChartObject
        {
            get { return this.chartObject; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// The shapes drawn inside the chart.
        /// </summary>
        public ShapeCollection Shapes
        {
            get
            {
                if (this.shapes == null)
                {
                    WorksheetCollection worksheets = this.GetWorksheets();
                    this.shapes = new ShapeCollection(worksheets, this.worksheet, new Biff.BinaryDrawingGroup(worksheets, default(BiffVersion.FileVersion)), this, -1);
                }
                return this.shapes;
            }
        }

        internal ShapeCollection GetShapes()
        {
            return this.shapes;
        }

        internal void SetShapes(ShapeCollection shapes)
        {
            this.shapes = shapes;
        }

        /// <summary>
        /// The page setup of a chart sheet's chart, made on first use.
        /// </summary>
        public PageSetup PageSetup
        {
            get
            {
                if (this.pageSetup == null)
                {
                    this.pageSetup = new PageSetup(this.worksheet);
                }
                return this.pageSetup;
            }
        }

        /// <summary>
        /// Whether a chart sheet's chart is sized with its window.
        /// </summary>
        public bool SizeWithWindow
        {
            get { return this.sizeWithWindow; }
            set { this.sizeWithWindow = value; }
        }

        public ChartType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        /// <summary>
        /// The first chart group read gives the chart its type.
        /// </summary>
        internal void SetTypeFromGroup(ChartType groupType)
        {
            if (!this.typeFromGroups)
            {
                this.type = groupType;
                this.typeFromGroups = true;
            }
        }

        public bool Is3D
        {
            get { return ChartCollection.IsThreeDimensional(this.type); }
        }

        public SeriesCollection NSeries
        {
            get
            {
                if (this.nSeries == null)
                    this.nSeries = new SeriesCollection(this);
                return this.nSeries;
            }
        }

        /// <summary>
        /// The chart groups: the series grouped by chart type and axis group.
        /// </summary>
        internal ChartGroups.ChartGroupCollection GetChartGroups()
        {
            if (this.chartGroups == null)
                this.chartGroups = new ChartGroups.ChartGroupCollection(this);
            return this.chartGroups;
        }

        internal ChartGroups.ChartGroupCollection GetSeriesGroups()
        {
            return this.GetChartGroups();
        }

        public Axis CategoryAxis
        {
            get
            {
                if (this.categoryAxis == null)
                    this.categoryAxis = new Axis(AxisFlag.Category, true, this);
                return this.categoryAxis;
            }
        }

        public Axis ValueAxis
        {
            get
            {
                if (this.valueAxis == null)
                    this.valueAxis = new Axis(AxisFlag.Value, true, this);
                return this.valueAxis;
            }
        }

        public Axis SecondCategoryAxis
        {
            get
            {
                if (this.secondCategoryAxis == null)
                {
                    this.secondCategoryAxis = new Axis(AxisFlag.Category, false, this);
                    this.secondCategoryAxis.IsVisible = false;
                }
                return this.secondCategoryAxis;
            }
        }

        public Axis SecondValueAxis
        {
            get
            {
                if (this.secondValueAxis == null)
                {
                    this.secondValueAxis = new Axis(AxisFlag.Value, false, this);
                    this.secondValueAxis.IsVisible = false;
                }
                return this.secondValueAxis;
            }
        }

        public Axis SeriesAxis
        {
            get
            {
                if (this.seriesAxis == null)
                    this.seriesAxis = new Axis(AxisFlag.Series, true, this);
                return this.seriesAxis;
            }
        }

        /// <summary>
        /// Sets a pair of axes read from chart XML as the primary or secondary axes; of the pair, a
        /// value axis goes to the value slot.
        /// </summary>
        internal void SetAxisPair(bool secondary, Axis first, Axis second)
        {
            Axis category = first;
            Axis value = second;
            if (first != null && second != null && first.vPNGB5Bn4() == AxisFlag.Value && second.vPNGB5Bn4() != AxisFlag.Value)
            {
                category = second;
                value = first;
            }
            if (category != null)
                category.SetPrimary(!secondary);
            if (value != null)
                value.SetPrimary(!secondary);
            if (secondary)
            {
                this.secondCategoryAxis = category;
                this.secondValueAxis = value;
            }
            else
            {
                this.categoryAxis = category;
                this.valueAxis = value;
            }
        }

        /// <summary>
        /// Sets the series axis read from chart XML.
        /// </summary>
        internal void SetSeriesAxis(bool secondary, Axis axis)
        {
            if (axis != null)
                axis.SetPrimary(!secondary);
            this.seriesAxis = axis;
        }

        public Title Title
        {
            get
            {
                if (this.title == null)
                    this.title = new Title(this);
                return this.title;
            }
        }

        public Legend Legend
        {
            get
            {
                if (this.legend == null)
                    this.legend = new Legend(this);
                return this.legend;
            }
        }

        /// <summary>
        /// The legend when the chart shows one, else null.
        /// </summary>
        internal Legend GetShownLegend()
        {
            return this.showLegend ? this.Legend : null;
        }

        public bool ShowLegend
        {
            get { return this.showLegend; }
            set { this.showLegend = value; }
        }

        public ChartDataTable ChartDataTable
        {
            get
            {
                if (this.chartDataTable == null)
                    this.chartDataTable = new ChartDataTable(this);
                return this.chartDataTable;
            }
        }

        public bool ShowDataTable
        {
            get { return this.showDataTable; }
            set { this.showDataTable = value; }
        }

        /// <summary>
        /// The frame of the whole chart and the frame of its plot area.
        /// </summary>
        public ChartFrame ChartArea
        {
            get
            {
                if (this.chartArea == null)
                    this.chartArea = new ChartFrame(this);
                return this.chartArea;
            }
        }

        public ChartFrame PlotArea
        {
            get
            {
                if (this.plotArea == null)
                    this.plotArea = new ChartFrame(this);
                return this.plotArea;
            }
        }

        /// <summary>
        /// The back wall, the side wall and the floor of a 3-D chart.
        /// </summary>
        public Walls Walls
        {
            get { return this.GetBackWall(); }
        }

        internal Walls GetBackWall()
        {
            if (this.backWall == null)
                this.backWall = new Walls(this);
            return this.backWall;
        }

        internal Walls GetSideWall()
        {
            if (this.sideWall == null)
                this.sideWall = new Walls(this);
            return this.sideWall;
        }

        internal Floor GetFloor()
        {
            if (this.floor == null)
                this.floor = new Floor(this);
            return this.floor;
        }

        /// <summary>
        /// The preset style of the chart (1 to 48); 2 is the default.
        /// </summary>
        public int Style
        {
            get { return this.style; }
            set { this.style = value; }
        }

        internal void SetStyle(int value)
        {
            this.style = value;
        }

        internal bool UsesDefaultStyle()
        {
            return this.style == 2;
        }

        public int RotationAngle
        {
            get { return this.rotationAngle; }
            set { this.rotationAngle = value; }
        }

        public int Elevation
        {
            get { return this.elevation; }
            set { this.elevation = value; }
        }

        public int Perspective
        {
            get { return this.perspective; }
            set { this.perspective = value; }
        }

        public int HeightPercent
        {
            get { return this.heightPercent; }
            set { this.heightPercent = value; }
        }

        public int DepthPercent
        {
            get { return this.depthPercent; }
            set { this.depthPercent = value; }
        }

        public int GapDepth
        {
            get { return this.gapDepth; }
            set { this.gapDepth = value; }
        }

        public bool RightAngleAxes
        {
            get { return this.rightAngleAxes; }
            set { this.rightAngleAxes = value; }
        }

        public bool AutoScaling
        {
            get { return this.autoScaling; }
            set { this.autoScaling = value; }
        }

        public bool WallsAndGridlines2D
        {
            get { return this.wallsAndGridlines2D; }
            set { this.wallsAndGridlines2D = value; }
        }

        public bool PlotVisibleCells
        {
            get { return this.plotVisibleCells; }
            set { this.plotVisibleCells = value; }
        }

        public PlotEmptyCellsType PlotEmptyCellsType
        {
            get { return this.plotEmptyCellsType; }
            set { this.plotEmptyCellsType = value; }
        }

        /// <summary>
        /// How empty cells are plotted, as the series read their values.
        /// </summary>
        internal PlotEmptyCellsType GetPlotSettings()
        {
            return this.plotEmptyCellsType;
        }

        public bool IsRectangularCornered
        {
            get { return this.isRectangularCornered; }
            set { this.isRectangularCornered = value; }
        }

        /// <summary>
        /// The pivot table the chart shows, as read.
        /// </summary>
        public string PivotSource { get; set; }

        /// <summary>
        /// The number of trend lines over all series.
        /// </summary>
        internal int TrendLineCount { get; set; }

        /// <summary>
        /// The option bits of the sheet properties record, bit 1 whether only visible cells are
        /// plotted.
        /// </summary>
        internal int GetPlotOptions()
        {
            return this.plotOptions | (this.plotVisibleCells ? 2 : 0);
        }

        internal void SetPlotOptions(byte options)
        {
            this.plotOptions = options;
        }

        internal void SetPlotOptionsRecord(PlotOptionsRecords.PlotOptionsRecord record)
        {
            this.plotOptionsRecord = record;
        }

        internal PlotOptionsRecords.PlotOptionsRecord GetPlotOptionsRecord()
        {
            return this.plotOptionsRecord;
        }

        internal void SetRefreshMode(ChartRefreshModes.ChartRefreshMode mode)
        {
            this.refreshMode = mode;
        }

        internal ChartRefreshModes.ChartRefreshMode GetRefreshMode()
        {
            return this.refreshMode;
        }

        internal ChartExtraData ExtraData
        {
            get
            {
                if (this.extraData == null)
                    this.extraData = new ChartExtraData();
                return this.extraData;
            }
        }

        /// <summary>
        /// The parts of the package the chart part refers to, kept to be written back.
        /// </summary>
        internal ArrayList GetRelatedParts()
        {
            if (this.relatedParts == null)
                this.relatedParts = new ArrayList();
            return this.relatedParts;
        }

        /// <summary>
        /// What the drawing importer learnt about the chart part: its path, label and entries.
        /// </summary>
        internal SubtotalModels.SubtotalState ImportInfo { get; set; }

        /// <summary>
        /// Draws the chart into a new bitmap of the chart shape's size in pixels; null when the
        /// chart has no shape or no size.
        /// </summary>
        public System.Drawing.Bitmap ToImage()
        {
            int width = this.chartObject == null ? 0 : this.chartObject.Width;
            int height = this.chartObject == null ? 0 : this.chartObject.Height;
            if (width <= 0 || height <= 0)
                return null;
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height);
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                ChartRenderModels.ChartModel model = this.BuildModel(graphics, width, height);
                // The chart area is painted first; the renderers draw the plot, legend and titles
                // over it.
                model.GetChartArea().Bounds = new System.Drawing.Rectangle(0, 0, width - 1, height - 1);
                ChartAreaRendering.AreaRenderer.Render(model.GetRenderContext(), model.GetChartArea());
                if (this.Is3D)
                    ChartLayout.ChartLayoutEngine.RenderChart(model);
                else
                    ChartAreaLayout.AxisLayoutHelper.RenderPlotArea(model);
            }
            return bitmap;
        }

        /// <summary>
        /// Draws the chart and saves the image into the stream in the options' image format (PNG
        /// without options); nothing is written for a chart that draws to nothing.
        /// </summary>
        public void ToImage(System.IO.Stream stream, Aspose.Cells.Rendering.ImageOrPrintOptions options)
        {
            using (System.Drawing.Bitmap bitmap = this.ToImage())
            {
                if (bitmap == null)
                    return;
                if (options != null)
                    bitmap.SetResolution(options.HorizontalResolution, options.VerticalResolution);
                bitmap.Save(stream, options == null || options.ImageFormat == null ? System.Drawing.Imaging.ImageFormat.Png : options.ImageFormat);
            }
        }

        /// <summary>
        /// Lays the chart out as it would be drawn and writes the laid-out places back, in 1/4000
        /// of the chart: the plot area, the legend and the titles, and the default place of every
        /// title. Frames placed by hand keep their places unless includeManualFrames; automatic
        /// axis scales are written back to the axes only when includeAxisScales.
        /// </summary>
        internal void Calculate(bool includeManualFrames, bool includeAxisScales)
        {
            int width = this.chartObject == null ? 0 : this.chartObject.Width;
            int height = this.chartObject == null ? 0 : this.chartObject.Height;
            if (width <= 0 || height <= 0)
                return;
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(1, 1))
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                ChartRenderModels.ChartModel model = this.BuildModel(graphics, width, height);
                if (this.Is3D)
                    ChartLayout.ChartLayoutEngine.LayoutChart(model);
                else
                    ChartAreaLayout.AxisLayoutHelper.LayoutPlotArea(model);
                if (!model.IsLaidOut)
                    return;
                WriteBack(this.PlotArea, model.GetFrame().Bounds, width, height, includeManualFrames);
                if (this.showLegend && model.GetLegend() != null)
                    WriteBack(this.Legend, model.GetLegend().GetFrame().Bounds, width, height, includeManualFrames);
                if (this.title != null && model.GetTitle() != null)
                    WriteTitle(this.title, model.GetTitle(), width, height, includeManualFrames);
                WriteAxis(this.categoryAxis, model.categoryAxis, width, height, includeManualFrames, includeAxisScales);
                WriteAxis(this.valueAxis, model.valueAxis, width, height, includeManualFrames, includeAxisScales);
                WriteAxis(this.secondCategoryAxis, model.secondaryCategoryAxis, width, height, includeManualFrames, includeAxisScales);
                WriteAxis(this.secondValueAxis, model.secondaryValueAxis, width, height, includeManualFrames, includeAxisScales);
                WriteAxis(this.seriesAxis, model.seriesAxis, width, height, includeManualFrames, includeAxisScales);
            }
        }

        private static int ToChartUnits(int pixels, int size)
        {
            return size <= 0 ? 0 : (int)(pixels * 4000.0 / size + 0.5);
        }

        private static void WriteBack(ChartFrame frame, System.Drawing.Rectangle bounds, int width, int height, bool includeManualFrames)
        {
            if (includeManualFrames || frame.IsAutoLeft())
                frame.SetX(ToChartUnits(bounds.X, width));
            if (includeManualFrames || frame.IsAutoTop())
                frame.SetY(ToChartUnits(bounds.Y, height));
            if (includeManualFrames || frame.IsAutoSize())
            {
                frame.SetWidth(ToChartUnits(bounds.Width, width));
                frame.SetHeight(ToChartUnits(bounds.Height, height));
            }
        }

        private static void WriteTitle(Title title, ChartTextLabels.ChartLabel label, int width, int height, bool includeManualFrames)
        {
            System.Drawing.Rectangle bounds = label.GetBox().Bounds;
            title.DefaultX = ToChartUnits(bounds.X, width);
            title.DefaultY = ToChartUnits(bounds.Y, height);
            WriteBack(title, bounds, width, height, includeManualFrames);
        }

        private static void WriteAxis(Axis axis, ChartAxisModel.Axis2 axis2, int width, int height, bool includeManualFrames, bool includeAxisScales)
        {
            if (axis == null || axis2 == null)
                return;
            Title axisTitle = axis.GetTitleOrNull();
            if (axisTitle != null && axis2.title != null)
                WriteTitle(axisTitle, axis2.title, width, height, includeManualFrames);
            if (!includeAxisScales)
                return;
            axis.SetCalculatedScale(axis2.MinValue, axis2.MaxValue, axis2.MajorUnit, axis2.MinorUnit);
        }

        /// <summary>
        /// Builds the model that the layout and the renderers work on: the chart's size, type,
        /// 3-D view, frames, title, legend, data table, axes and series with their values as the
        /// cells hold them now, measured and drawn through the graphics.
        /// </summary>
        internal ChartRenderModels.ChartModel BuildModel(System.Drawing.Graphics graphics, int width, int height)
        {
            ChartRenderModels.ChartModel model = new ChartRenderModels.ChartModel();
            model.chart = this;
            model.renderContext = new RenderTargets.RenderContext(graphics);
            WorksheetCollection worksheets = this.GetWorksheets();
            model.date1904 = worksheets != null && worksheets.GetWorkbook() != null && worksheets.GetWorkbook().Settings.Date1904;
            // Number formats take their [ColorN] colours from the workbook's palette.
            ColorSources.IColorSource colors = worksheets != null ? (ColorSources.IColorSource)new PaletteColorSources.PaletteColorSource(worksheets.GetPalette()) : new Defaults.ColorPalette();
            model.numberSettings = new NumberFormatCultures.NumberFormatCulture(System.Globalization.CultureInfo.CurrentCulture, colors, model.date1904);
            model.Width = width;
            model.Height = height;
            model.Type = ToModelType(this.type);
            model.style = this.style;
            model.Rotation = this.rotationAngle;
            model.Elevation = this.elevation;
            model.DepthPercent = this.depthPercent;
            model.GapDepth = this.gapDepth;
            model.HeightPercent = this.heightPercent;
            model.AutoScaling = this.autoScaling;
            model.IsLegendShown = this.showLegend;
            model.IsDataTableShown = this.showDataTable;

            model.chartAreaFrame = MakeFrame(model, this.ChartArea, DataPointFormatting.FillKind.ChartArea, null);
            // An automatic chart area is white (the fill painter leaves automatic fills unpainted).
            if (model.chartAreaFrame.GetFill().Formatting == ChartFormattingModes.FormattingMode.Automatic)
            {
                model.chartAreaFrame.GetFill().Formatting = ChartFormattingModes.FormattingMode.Custom;
                model.chartAreaFrame.GetFill().ForegroundColor = System.Drawing.Color.White;
            }
            model.plotAreaFrame = MakeFrame(model, this.PlotArea, DataPointFormatting.FillKind.PlotArea, this.ChartArea);
            model.backWall = MakeFloor(model, this.backWall, DataPointFormatting.FillKind.Walls);
            model.sideWall = MakeFloor(model, this.sideWall, DataPointFormatting.FillKind.Walls);
            model.floor = MakeFloor(model, this.floor, DataPointFormatting.FillKind.Floor);

            model.title = MakeLabel(model, this.title, this.ChartArea, this.GetAutoTitleText());
            model.legend = new ChartEntryHolders.LegendEntryHost(model);
            CopyFrame(model.legend.GetFrame(), null, this.ChartArea);
            if (this.showLegend)
            {
                CopyFrame(model.legend.GetFrame(), this.Legend, this.ChartArea);
                model.legend.Position = ToLabelAlignment(this.Legend.Position);
                model.legend.IsVertical = this.Legend.Position == LegendPositionType.Left || this.Legend.Position == LegendPositionType.Right || this.Legend.Position == LegendPositionType.Corner;
                // The entries deleted from the legend, which the layout leaves out.
                LegendEntryCollection legendEntries = this.Legend.GetLegendEntries();
                if (legendEntries != null)
                {
                    foreach (LegendEntry entry in legendEntries)
                    {
                        LegendEntryItems.ChartLegendEntry item = new LegendEntryItems.ChartLegendEntry(model, model.legend, entry.GetSeriesIndex());
                        item.IsDeleted = entry.IsDeleted;
                        model.legend.GetPreviousEntries().Add(item);
                    }
                }
            }
            model.dataTable = new Charting.DataTables.ChartDataTableHost(model);
            CopyFrame(model.dataTable.GetFrame(), null, this.ChartArea);
            if (this.showDataTable)
            {
                CopyLine(model.dataTable.GetFrame().GetBorder(), this.ChartDataTable.Border);
                System.Drawing.Font tableFont = ToDrawingFont(this.ChartDataTable.Font);
                if (tableFont != null)
                {
                    model.dataTable.GetFrame().Font = tableFont;
                    model.dataTable.GetFrame().FontColor = this.ChartDataTable.Font.Color;
                }
            }

            model.categoryAxis = MakeAxis(model, this.categoryAxis ?? new Axis(AxisFlag.Category, true, this));
            model.valueAxis = MakeAxis(model, this.valueAxis ?? new Axis(AxisFlag.Value, true, this));
            model.secondaryCategoryAxis = MakeAxis(model, this.secondCategoryAxis ?? this.HiddenAxis(AxisFlag.Category));
            model.secondaryValueAxis = MakeAxis(model, this.secondValueAxis ?? this.HiddenAxis(AxisFlag.Value));
            model.seriesAxis = MakeAxis(model, this.seriesAxis ?? new Axis(AxisFlag.Series, true, this));
            model.categoryAxis.UpdatePosition();
            model.valueAxis.UpdatePosition();
            model.secondaryCategoryAxis.UpdatePosition();
            model.secondaryValueAxis.UpdatePosition();
            model.seriesAxis.UpdatePosition();

            if (this.nSeries != null)
            {
                for (int i = 0; i < this.nSeries.Count; i++)
                    this.AddModelSeries(model, this.nSeries[i]);
                // The 3-D bars are spaced by the gap width of the first series' group.
                if (this.nSeries.Count > 0 && this.nSeries[0].GetChartGroup() != null)
                    model.GapWidth = this.nSeries[0].GetChartGroup().GetGapWidth();
            }
            return model;
        }

        private Axis HiddenAxis(AxisFlag kind)
        {
            Axis axis = new Axis(kind, false, this);
            axis.IsVisible = false;
            return axis;
        }

        /// <summary>
        /// The title text of a chart whose title takes its text by itself: the name of its one
        /// series; null otherwise.
        /// </summary>
        private string GetAutoTitleText()
        {
            if (this.nSeries == null || this.nSeries.Count != 1)
                return null;
            return GetSeriesName(this.nSeries[0]);
        }

        private static string GetSeriesName(Series series)
        {
            string name = series.Name;
            if (name != null && name.StartsWith("="))
            {
                string cached = series.GetNameCache();
                if (cached != null)
                    return cached;
                bool empty = false;
                ArrayList cells = new SeriesValueSource(series.GetChart().GetWorksheets(), series.GetChart().GetWorksheet(), name.Substring(1)).GetCells(false, PlotEmptyCellsType.NotPlotted, ref empty);
                return cells.Count == 0 ? "" : System.Convert.ToString(((PlotCell)cells[0]).Value);
            }
            return name;
        }

        /// <summary>
        /// The renderers' type of a chart type: the 3-D types under the names that the 3-D layout
        /// switches on, the others under their own names (a column where the renderers have none).
        /// </summary>
        private static ChartEnums.ChartType2 ToModelType(ChartType type)
        {
            switch (type)
            {
                case ChartType.Area3DStacked: return ChartEnums.ChartType2.StackedArea3D;
                case ChartType.Area3D100PercentStacked: return ChartEnums.ChartType2.PercentArea3D;
                case ChartType.Bar3DClustered: return ChartEnums.ChartType2.ClusteredBar3D;
                case ChartType.Bar3DStacked: return ChartEnums.ChartType2.StackedBar3D;
                case ChartType.Bar3D100PercentStacked: return ChartEnums.ChartType2.PercentBar3D;
                case ChartType.Column3DClustered: return ChartEnums.ChartType2.ClusteredColumn3D;
                case ChartType.Column3DStacked: return ChartEnums.ChartType2.StackedColumn3D;
                case ChartType.Column3D100PercentStacked: return ChartEnums.ChartType2.PercentColumn3D;
                case ChartType.Cone: return ChartEnums.ChartType2.ClusteredConeColumn;
                case ChartType.ConeStacked: return ChartEnums.ChartType2.StackedConeColumn;
                case ChartType.Cone100PercentStacked: return ChartEnums.ChartType2.PercentConeColumn;
                case ChartType.ConicalBar: return ChartEnums.ChartType2.ClusteredConeBar;
                case ChartType.ConicalBarStacked: return ChartEnums.ChartType2.StackedConeBar;
                case ChartType.ConicalBar100PercentStacked: return ChartEnums.ChartType2.PercentConeBar;
                case ChartType.ConicalColumn3D: return ChartEnums.ChartType2.ConeColumn;
                case ChartType.Cylinder: return ChartEnums.ChartType2.ClusteredCylinderColumn;
                case ChartType.CylinderStacked: return ChartEnums.ChartType2.StackedCylinderColumn;
                case ChartType.Cylinder100PercentStacked: return ChartEnums.ChartType2.PercentCylinderColumn;
                case ChartType.CylindricalBar: return ChartEnums.ChartType2.ClusteredCylinderBar;
                case ChartType.CylindricalBarStacked: return ChartEnums.ChartType2.StackedCylinderBar;
                case ChartType.CylindricalBar100PercentStacked: return ChartEnums.ChartType2.PercentCylinderBar;
                case ChartType.CylindricalColumn3D: return ChartEnums.ChartType2.CylinderColumn;
                case ChartType.Pyramid: return ChartEnums.ChartType2.ClusteredPyramidColumn;
                case ChartType.PyramidStacked: return ChartEnums.ChartType2.StackedPyramidColumn;
                case ChartType.Pyramid100PercentStacked: return ChartEnums.ChartType2.PercentPyramidColumn;
                case ChartType.PyramidBar: return ChartEnums.ChartType2.ClusteredPyramidBar;
                case ChartType.PyramidBarStacked: return ChartEnums.ChartType2.StackedPyramidBar;
                case ChartType.PyramidBar100PercentStacked: return ChartEnums.ChartType2.PercentPyramidBar;
                case ChartType.PyramidColumn3D: return ChartEnums.ChartType2.PyramidColumn;
                case ChartType.Pie3DExploded: return ChartEnums.ChartType2.ExplodedPie3D;
            }
            string name = type.ToString();
            if (System.Enum.IsDefined(typeof(ChartEnums.ChartType2), name))
                return (ChartEnums.ChartType2)System.Enum.Parse(typeof(ChartEnums.ChartType2), name);
            return ChartEnums.ChartType2.Column;
        }

        private static ChartLabelAlignment.LabelAlignment ToLabelAlignment(LegendPositionType position)
        {
            switch (position)
            {
                case LegendPositionType.Bottom: return ChartLabelAlignment.LabelAlignment.Bottom;
                case LegendPositionType.Corner: return ChartLabelAlignment.LabelAlignment.Corner;
                case LegendPositionType.Left: return ChartLabelAlignment.LabelAlignment.Left;
                case LegendPositionType.Top: return ChartLabelAlignment.LabelAlignment.Top;
            }
            return ChartLabelAlignment.LabelAlignment.Right;
        }

        private static ChartFormattingModes.FormattingMode ToFormattingMode(FormattingType formatting)
        {
            switch (formatting)
            {
                case FormattingType.Custom: return ChartFormattingModes.FormattingMode.Custom;
                case FormattingType.None: return ChartFormattingModes.FormattingMode.None;
            }
            return ChartFormattingModes.FormattingMode.Automatic;
        }

        /// <summary>
        /// The GDI+ font of a chart font, in points; null where there is none.
        /// </summary>
        private static System.Drawing.Font ToDrawingFont(Font font)
        {
            if (font == null || string.IsNullOrEmpty(font.Name) || font.DoubleSize <= 0)
                return null;
            return new System.Drawing.Font(font.Name, (float)font.DoubleSize, font.GetFontStyle(), System.Drawing.GraphicsUnit.Point);
        }

        private static void CopyArea(DataPointFormatting.DataPointFormat target, Area area)
        {
            if (area == null)
                return;
            target.Formatting = ToFormattingMode(area.Formatting);
            if (area.Formatting == FormattingType.Custom)
                target.ForegroundColor = area.ForegroundColor;
        }

        private static void CopyLine(ChartLineFormats.ChartLineFormat target, Line line)
        {
            if (line == null)
                return;
            if (!line.IsVisible)
            {
                target.Formatting = ChartFormattingModes.FormattingMode.None;
                return;
            }
            if (line.IsAuto)
                return;
            target.Formatting = ChartFormattingModes.FormattingMode.Custom;
            target.Color = line.Color;
            if (line.WeightPt > 0)
                target.LineStyle.Width = line.WeightPt * 96.0 / 72.0;
        }

        /// <summary>
        /// Copies a frame's fill, border, font and manual place into a model frame; the font falls
        /// back to the chart area's.
        /// </summary>
        private static void CopyFrame(ChartFrameFormatting.BarFill target, ChartFrame frame, ChartFrame fontSource)
        {
            Font font = frame == null ? null : frame.GetFontOrNull();
            if (font == null && fontSource != null)
                font = fontSource.Font;
            System.Drawing.Font drawingFont = ToDrawingFont(font);
            if (drawingFont != null)
            {
                target.Font = drawingFont;
                target.FontColor = font.Color;
            }
            if (frame == null)
                return;
            CopyArea(target.GetFill(), frame.GetAreaOrNull());
            CopyLine(target.GetBorder(), frame.GetBorderOrNull());
            target.AutoX = frame.IsAutoLeft();
            target.AutoY = frame.IsAutoTop();
            target.AutoLayout = frame.IsAutoPlaced() && frame.IsAutoSize();
            target.X = frame.GetX();
            target.Y = frame.GetY();
            target.Width = frame.GetWidth();
            target.Height = frame.GetHeight();
        }

        /// <summary>
        /// The model frame of a wall or the floor (automatic where the chart has none).
        /// </summary>
        private static ChartFrameFormatting.BarFill MakeFloor(ChartRenderModels.ChartModel model, Floor floor, DataPointFormatting.FillKind kind)
        {
            ChartFrameFormatting.BarFill target = new ChartFrameFormatting.BarFill(model, floor, kind);
            if (floor != null)
            {
                CopyArea(target.GetFill(), floor);
                CopyLine(target.GetBorder(), floor.Border);
            }
            return target;
        }

        private static ChartFrameFormatting.BarFill MakeFrame(ChartRenderModels.ChartModel model, ChartFrame frame, DataPointFormatting.FillKind kind, ChartFrame fontSource)
        {
            ChartFrameFormatting.BarFill target = new ChartFrameFormatting.BarFill(model, frame, kind);
            CopyFrame(target, frame, fontSource);
            return target;
        }

        /// <summary>
        /// The label of a title: its text (or the automatic text), its font and rotation; hidden
        /// where the title is not shown or has no text.
        /// </summary>
        private static ChartTextLabels.ChartLabel MakeLabel(ChartRenderModels.ChartModel model, Title title, ChartFrame fontSource, string autoText)
        {
            ChartTextLabels.ChartLabel label = new ChartTextLabels.ChartLabel(model, MakeFrame(model, title, DataPointFormatting.FillKind.DataPoint, fontSource));
            if (title == null || !title.IsVisible)
            {
                label.SetVisible(false);
                return label;
            }
            string text = title.Text;
            if (string.IsNullOrEmpty(text) && title.IsAutoText)
                text = autoText;
            label.Text = text;
            label.Rotation = title.RotationAngle;
            label.SetVisible(!string.IsNullOrEmpty(text));
            return label;
        }

        /// <summary>
        /// The model axis of an axis: visibility, scale (automatic parts left to the layout), cross
        /// point, tick marks, tick label style, line, gridlines and title.
        /// </summary>
        private static ChartAxisModel.Axis2 MakeAxis(ChartRenderModels.ChartModel model, Axis axis)
        {
            ChartAxisModel.Axis2 result = new ChartAxisModel.Axis2();
            result.chart = model;
            result.IsVisible = axis.IsVisible;
            result.IsLogarithmic = axis.IsLogarithmic;
            result.logBase = axis.LogBase;
            result.IsPlotOrderReversed = axis.IsPlotOrderReversed;
            result.AxisBetweenCategories = axis.AxisBetweenCategories;
            result.SetMinAuto(axis.IsAutoMin());
            result.SetMaxAuto(axis.IsAutoMax());
            result.SetMajorUnitAuto(axis.IsAutoMajorUnit());
            result.SetMinorUnitAuto(axis.IsAutoMinorUnit());
            if (!axis.IsAutoMin() && axis.MinValue != null)
                result.MinValue = ToAxisNumber(axis.MinValue);
            if (!axis.IsAutoMax() && axis.MaxValue != null)
                result.MaxValue = ToAxisNumber(axis.MaxValue);
            if (!axis.IsAutoMajorUnit())
                result.MajorUnit = axis.MajorUnit;
            if (!axis.IsAutoMinorUnit())
                result.MinorUnit = axis.MinorUnit;
            result.CrossAt = axis.CrossAt;
            result.CrossType = ByName(axis.CrossType, AxisCrossTypes.AxisCrossType.Automatic);
            result.MajorTickMark = ByName(axis.MajorTickMark, TickMarkStyle.TickMarkKind.Outside);
            result.MinorTickMark = ByName(axis.MinorTickMark, TickMarkStyle.TickMarkKind.None);
            result.TickLabelPosition = ByName(axis.TickLabelPosition, Enums.TickLabelPosition.NextToAxis);
            result.TickLabelSpacing = axis.TickLabelSpacing;
            result.TickMarkSpacing = axis.TickMarkSpacing;

            TickLabels tickLabels = axis.TickLabels;
            result.labelStyle = new AxisLabelStyles.LabelStyle();
            result.labelStyle.Font = ToDrawingFont(tickLabels.Font) ?? System.Drawing.SystemFonts.DefaultFont;
            result.labelStyle.FontColor = tickLabels.Font.Color;
            result.labelStyle.Rotation = tickLabels.RotationAngle;
            result.labelStyle.LinkedSource = tickLabels.NumberFormatLinked;
            result.labelStyle.Offset = tickLabels.Offset;
            if (tickLabels.NumberFormat != null)
                result.labelStyle.SetNumberFormat(tickLabels.NumberFormat);

            result.lineFormat = new ChartLineFormats.ChartLineFormat(model);
            CopyLine(result.lineFormat, axis.AxisLine);
            result.majorGridlines = new ChartLineFormats.ChartLineFormat(model);
            CopyLine(result.majorGridlines, axis.MajorGridLines);
            result.minorGridlines = new ChartLineFormats.ChartLineFormat(model);
            CopyLine(result.minorGridlines, axis.MinorGridLines);
            result.title = MakeLabel(model, axis.GetTitleOrNull(), axis.GetChart().ChartArea, null);

            // The display unit: the tick values are shown times ten to the unit's (negative) power.
            bool showUnit = axis.DisplayUnit != DisplayUnitType.None && axis.IsDisplayUnitLabelShown;
            result.displayUnitLayout = new TextRendering.LabelLayout(model, MakeFrame(model, showUnit ? axis.DisplayUnitLabel : null, DataPointFormatting.FillKind.DataPoint, axis.GetChart().ChartArea));
            result.displayUnitLayout.UnitExponent = GetUnitExponent(axis.DisplayUnit);
            result.displayUnitLayout.Visible = showUnit;
            if (showUnit && axis.DisplayUnitLabel.Text != null)
                result.displayUnitLayout.Text = axis.DisplayUnitLabel.Text;
            return result;
        }

        private static int GetUnitExponent(DisplayUnitType unit)
        {
            switch (unit)
            {
                case DisplayUnitType.Hundreds: return -2;
                case DisplayUnitType.Thousands: return -3;
                case DisplayUnitType.Millions: return -6;
                case DisplayUnitType.Billions: return -9;
                case DisplayUnitType.Trillions: return -12;
            }
            return 0;
        }

        private static double ToAxisNumber(object value)
        {
            if (value is System.DateTime)
                return ((System.DateTime)value).ToOADate();
            return System.Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The value of T that bears the same name as the given value; the fallback where none does.
        /// </summary>
        private static T ByName<T>(object value, T fallback) where T : struct
        {
            T result;
            return System.Enum.TryParse(value.ToString(), out result) ? result : fallback;
        }

        /// <summary>
        /// Adds a series to the model: its type, axis group, name, formats, data labels and one
        /// point per value cell, with the category (or the position, counted from 1) as X and the
        /// bubble size where there is one.
        /// </summary>
        private void AddModelSeries(ChartRenderModels.ChartModel model, Series series)
        {
            K4Ld4pbvwoO4Bpf2Sna.ChartSeries target = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)model.GetSeries().Add(ToModelType(series.Type));
            Model.ChartGroup group = series.GetChartGroup();
            target.axisGroup = group != null && group.IsSecondaryAxis() ? SeriesAxisGroups.AxisGroup.Secondary : SeriesAxisGroups.AxisGroup.Primary;
            target.name = GetSeriesName(series) ?? "Series" + (target.GetIndex() + 1);
            target.varyColors = series.IsColorVaried;
            target.IsColorVaried = series.IsColorVaried;
            target.Smooth = series.Smooth;
            target.Explosion = series.Explosion;
            target.firstSliceAngle = series.FirstSliceAngle;
            target.HasLeaderLines = series.HasLeaderLines;
            if (group != null)
            {
                target.GapWidth = group.GetGapWidth();
                target.Overlap = group.GetOverlap();
                target.secondPlotSize = group.GetSecondPlotSize();
                target.BubbleScale = group.GetBubbleScale();
                target.ShowNegativeBubbles = group.ShowNegativeBubbles();
                target.HasDropLines = group.HasDropLines();
                target.hasHighLowLines = group.HasHighLowLines();
                target.HasUpDownBars = group.HasUpDownBars();
            }
            else if (ChartCollection.IsStackedType(series.Type))
            {
                // A series made in code overlaps its stack fully, as the chart is saved.
                target.Overlap = 100;
            }
            CopyArea(target.GetArea(), series.WS8uWVERy());
            CopyLine(target.GetLine(), series.nK63bnhWp());
            CopyMarker(target.GetMarker(), series.LrNM03UYB(), series.Type);
            DataLabels labels = series.tw5tRgp93();
            CopyLabels(target.GetDataLabels(), labels, this.ChartArea);

            bool hasEmpty = false;
            ArrayList values = series.GetValueSource().GetCells(true, this.plotEmptyCellsType, ref hasEmpty);
            ArrayList categories = series.GetCategoryData() == null ? new ArrayList() : series.GetCategoryData().GetCells(true, this.plotEmptyCellsType, ref hasEmpty);
            ArrayList bubbles = series.BubbleSizes == null ? new ArrayList() : ((SeriesValueSource)series.GetBubbleSizeData()).GetCells(true, this.plotEmptyCellsType, ref hasEmpty);
            SeriesDataPoints.DataPointCollection points = target.GetPoints();
            for (int i = 0; i < values.Count; i++)
            {
                PlotCell cell = (PlotCell)values[i];
                ChartDataPoints.DataPoint point = new ChartDataPoints.DataPoint(points, i);
                point.yRaw = ToPointValue(cell.Value, this.plotEmptyCellsType);
                point.xRaw = i < categories.Count ? ((PlotCell)categories[i]).Value : (object)(double)(i + 1);
                if (i < bubbles.Count)
                    point.bubbleSize = System.Convert.ToDouble(ToPointValue(((PlotCell)bubbles[i]).Value, PlotEmptyCellsType.Zero) ?? 0.0);
                point.hidden = this.plotVisibleCells && !cell.IsVisible;
                // A point takes the series' fill and border; its own format, if any, follows below.
                CopyArea(point.GetArea(), series.WS8uWVERy());
                CopyLine(point.GetBorder(), series.nK63bnhWp());
                points.GetPointList().Add(point);
            }
            CopyErrorBar(target.GetXErrorBar(), series.XErrorBars);
            CopyErrorBar(target.GetYErrorBar(), series.YErrorBars);

            // The trendlines.
            TrendlineCollection trendlines = series.GetTrendLinesOrNull();
            if (trendlines != null)
            {
                for (int i = 0; i < trendlines.Count; i++)
                {
                    Trendline trendline = trendlines[i];
                    SeriesTrendlines.SeriesTrendline line = target.GetTrendlines().GetItem(target.GetTrendlines().Add(ByName(trendline.Type, TrendlineKinds.TrendlineKind.Linear)));
                    line.Name = trendline.Name ?? "";
                    line.Order = trendline.Order;
                    line.Period = trendline.Period;
                    line.Forward = trendline.Forward;
                    line.Backward = trendline.Backward;
                    line.DisplayEquation = trendline.DisplayEquation;
                    line.DisplayRSquared = trendline.DisplayRSquared;
                    if (trendline.method_37())
                        line.Intercept = trendline.Intercept;
                    CopyLine(line.GetLine(), trendline);
                }
            }

            // The points that have formats of their own.
            ChartPointCollection ownPoints = series.GetPointsOrNull();
            if (ownPoints != null)
            {
                foreach (ChartPoint own in ownPoints)
                {
                    ChartDataPoints.DataPoint point = points.GetPoint(own.PointIndex);
                    if (point == null || own.buz())
                        continue;
                    CopyArea(point.GetArea(), own.Area);
                    CopyLine(point.GetBorder(), own.Border);
                    point.Explosion = own.Explosion;
                    point.hasShadow = own.Shadow;
                    if (own.GetDataLabelsOrNull() != null)
                        CopyLabels(point.GetDataLabel(), own.GetDataLabelsOrNull(), this.ChartArea);
                }
            }
        }

        /// <summary>
        /// The marker of a series: its shape, size, fill and border; a series without a marker of
        /// its own shows automatic markers where its type has markers, none elsewhere.
        /// </summary>
        private static void CopyMarker(DataPointMarkers.DataPointMarker target, Marker marker, ChartType type)
        {
            if (marker == null)
            {
                bool hasMarkers = type == ChartType.Scatter || type == ChartType.LineWithDataMarkers || type == ChartType.LineStackedWithDataMarkers
                    || type == ChartType.Line100PercentStackedWithDataMarkers || type == ChartType.RadarWithDataMarkers
                    || type == ChartType.ScatterConnectedByCurvesWithDataMarker || type == ChartType.ScatterConnectedByLinesWithDataMarker;
                target.MarkerStyle = hasMarkers ? ChartMarkerStyles.MarkerStyle.Automatic : ChartMarkerStyles.MarkerStyle.None;
                return;
            }
            switch (marker.MarkerStyle)
            {
                case ChartMarkerType.SquarePlus: target.MarkerStyle = ChartMarkerStyles.MarkerStyle.Plus; break;
                case ChartMarkerType.SquareStar: target.MarkerStyle = ChartMarkerStyles.MarkerStyle.Star; break;
                case ChartMarkerType.SquareX: target.MarkerStyle = ChartMarkerStyles.MarkerStyle.X; break;
                default: target.MarkerStyle = ByName(marker.MarkerStyle, ChartMarkerStyles.MarkerStyle.Automatic); break;
            }
            target.MarkerSize = marker.MarkerSize;
            CopyArea(target.GetFill(), marker.GetArea());
            CopyLine(target.GetBorder(), marker.GetBorder());
        }

        /// <summary>
        /// Data labels: the parts shown, separator, number format, place, turn, text set by hand,
        /// and the frame with its font.
        /// </summary>
        private static void CopyLabels(DataLabelSettings.DataLabel target, DataLabels labels, ChartFrame fontSource)
        {
            CopyFrame(target.method_0(), labels, fontSource);
            if (labels == null)
                return;
            target.IsValueShown = labels.ShowValue;
            target.IsCategoryNameShown = labels.ShowCategoryName;
            target.IsSeriesNameShown = labels.ShowSeriesName;
            target.IsPercentageShown = labels.ShowPercentage;
            target.IsLegendKeyShown = labels.ShowLegendKey;
            target.Separator = labels.Separator;
            target.numberFormat = labels.NumberFormat ?? "";
            target.numberFormatLinked = labels.NumberFormatLinked;
            target.position = labels.c1GYCJC3V ? DataLabelPositions.LabelPosition.Automatic : ByName(labels.Position, DataLabelPositions.LabelPosition.Automatic);
            target.Rotation = labels.RotationAngle;
            if (!string.IsNullOrEmpty(labels.Text))
                target.Text = labels.Text;
        }

        /// <summary>
        /// An error bar: its kind, its arms, its amount or its custom values, and its line.
        /// Standard deviation and standard error bars have no kind among the renderers' and stay
        /// undrawn.
        /// </summary>
        private static void CopyErrorBar(SeriesErrorBars.SeriesErrorBar target, ErrorBar errorBar)
        {
            if (errorBar == null || errorBar.Type == ErrorBarType.StDev || errorBar.Type == ErrorBarType.StError)
                return;
            target.Type = ByName(errorBar.Type, ErrorBarKinds.ErrorBarKind.FixedValue);
            target.DisplayType = ByName(errorBar.DisplayType, ErrorBarEnds.ErrorBarEndKind.None);
            target.Amount = errorBar.Amount;
            if (errorBar.Type == ErrorBarType.Custom)
            {
                bool hasEmpty = false;
                SeriesValueSource plus = errorBar.GetPlusSource() as SeriesValueSource;
                SeriesValueSource minus = errorBar.GetMinusSource() as SeriesValueSource;
                if (plus != null)
                    foreach (PlotCell cell in plus.GetCells(true, PlotEmptyCellsType.Zero, ref hasEmpty))
                        target.PlusValue.Add(cell.Value);
                if (minus != null)
                    foreach (PlotCell cell in minus.GetCells(true, PlotEmptyCellsType.Zero, ref hasEmpty))
                        target.MinusValue.Add(cell.Value);
            }
            CopyLine(target, errorBar);
        }

        /// <summary>
        /// A cell value as a point value: numbers as doubles, an empty cell as zero where empty
        /// cells plot as zero (else null), other values as they are.
        /// </summary>
        private static object ToPointValue(object value, PlotEmptyCellsType emptyCells)
        {
            if (value == null)
                return emptyCells == PlotEmptyCellsType.Zero ? (object)0.0 : null;
            if (value is int || value is long || value is short || value is float || value is decimal || value is byte)
                return System.Convert.ToDouble(value);
            return value;
        }
    }
}
