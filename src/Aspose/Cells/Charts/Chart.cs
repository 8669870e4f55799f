using System.Collections;
using Aspose.Cells.Drawing;
using System.Runtime.InteropServices;
using NcEil6GES7y95hXSvry;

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

        private Charting7.SeriesCollection2 chartGroups;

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

        private tP6CR2uzsG1IBb3Rd2x.ChartRefreshMode refreshMode;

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

        internal ChartTheme method_0()
        {
            return this.GetTheme();
        }

        internal WorksheetCollection method_14()
        {
            return this.worksheet == null ? null : this.worksheet.GetWorksheets();
        }

        /// <summary>
        /// The chart collection of the chart's sheet.
        /// </summary>
        internal ChartCollection usfdNf8ZA()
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
                    WorksheetCollection worksheets = this.method_14();
                    this.shapes = new ShapeCollection(worksheets, this.worksheet, new Biff.BiffVersionInfo(worksheets, default(BiffVersion.FileVersion)), this, -1);
                }
                return this.shapes;
            }
        }

        internal ShapeCollection GetShapes()
        {
            return this.shapes;
        }

        internal ShapeCollection e00aoZ4pC()
        {
            return this.shapes;
        }

        internal void mQsr13mbx(ShapeCollection shapes)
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
        internal void h3cnPAq0I(ChartType groupType)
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
        internal Charting7.SeriesCollection2 GetChartGroups()
        {
            if (this.chartGroups == null)
                this.chartGroups = new Charting7.SeriesCollection2(this);
            return this.chartGroups;
        }

        internal Charting7.SeriesCollection2 method_18()
        {
            return this.GetChartGroups();
        }

        internal Charting7.SeriesCollection2 GetSeriesGroups()
        {
            return this.GetChartGroups();
        }

        internal Charting7.SeriesCollection2 uHesLLx8i
        {
            get { return this.GetChartGroups(); }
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
        internal void aR4Cf6hUn(bool secondary, Axis first, Axis second)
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
        internal void bqs(bool secondary, Axis axis)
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
        internal Legend LrNM03UYB()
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

        internal int method_10()
        {
            return this.plotOptions;
        }

        internal void method_11(byte options)
        {
            this.plotOptions = options;
        }

        internal void method_59(PlotOptionsRecords.PlotOptionsRecord record)
        {
            this.plotOptionsRecord = record;
        }

        internal PlotOptionsRecords.PlotOptionsRecord GetPlotOptionsRecord()
        {
            return this.plotOptionsRecord;
        }

        internal void SetRefreshMode(tP6CR2uzsG1IBb3Rd2x.ChartRefreshMode mode)
        {
            this.refreshMode = mode;
        }

        internal tP6CR2uzsG1IBb3Rd2x.ChartRefreshMode GetRefreshMode()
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

        internal ChartExtraData BQmTnch3Y
        {
            get { return this.ExtraData; }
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
    }
}
