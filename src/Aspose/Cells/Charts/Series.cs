using System.Runtime.InteropServices;
using Aspose.Cells.Drawing;
using ChartSeriesModel;
using SeriesValueSources;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents one data series of a chart.
    /// </summary>
    [ComVisible(true)]
    public class Series
    {
        private WorksheetCollection worksheets;

        private SeriesCollection collection;

        /// <summary>
        /// The position of the series in the chart, which also picks its default colours.
        /// </summary>
        private int index;

        private int formatIndex;

        private string name;

        private string nameCache;

        private string values;

        private string xValues;

        private string bubbleSizes;

        private SeriesValueSource valueSource;

        private SeriesValueSource categorySource;

        private SeriesValueSource bubbleSource;

        private ChartType type;

        private bool hasType;

        private SeriesFormat format;

        private Model.ChartGroup chartGroup;

        private DataLabels dataLabels;

        private ChartPointCollection points;

        private TrendlineCollection trendLines;

        private ErrorBar xErrorBar;

        private ErrorBar yErrorBar;

        private ShapePropertyCollection shapeProperties;

        private int explosion;

        private short firstSliceAngle;

        private bool shadow;

        private bool has3DEffect;

        private bool isColorVaried;

        private bool hasLeaderLines;

        private bool showLeaderLines;

        /// <summary>
        /// The data-label text formula as the binary file held it.
        /// </summary>
        internal object m_DataLabelObject;

        internal Series(WorksheetCollection worksheets, SeriesCollection collection, int index)
        {
            this.worksheets = worksheets;
            this.collection = collection;
            this.index = index;
            this.formatIndex = index;
            this.uLDpg4mRQ = -1;
        }

        internal SeriesCollection GetSeriesCollection()
        {
            return this.collection;
        }

        internal SeriesCollection OcVin2ErS()
        {
            return this.collection;
        }

        internal Chart GetChart()
        {
            return this.collection == null ? null : this.collection.GetChart();
        }

        internal int GetIndex()
        {
            return this.index;
        }

        internal void SetIndex(int value)
        {
            this.index = value;
        }

        internal int btj()
        {
            return this.index;
        }

        /// <summary>
        /// The format number written with the series' data format.
        /// </summary>
        internal int GetFormatIndex()
        {
            return this.formatIndex;
        }

        internal void SetFormatIndex(int value)
        {
            this.formatIndex = value;
        }

        /// <summary>
        /// The series index as read from chart XML, -1 until one is read.
        /// </summary>
        internal int uLDpg4mRQ { get; set; }

        /// <summary>
        /// The number of rows the values cover, written with the values reference.
        /// </summary>
        internal int usfdNf8ZA { get; set; }

        /// <summary>
        /// The name; a name starting with '=' refers to a cell.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// The name as written: the text, or null when the series has none.
        /// </summary>
        internal object V1rKbmr7x()
        {
            return this.name;
        }

        /// <summary>
        /// The cached text of a name that refers to a cell.
        /// </summary>
        internal string GetNameCache()
        {
            return this.nameCache;
        }

        internal void SetNameCache(string value)
        {
            this.nameCache = value;
        }

        internal string NameCacheText
        {
            get { return this.nameCache; }
            set { this.nameCache = value; }
        }

        internal string bt7gQPhwg
        {
            get { return this.nameCache; }
        }

        /// <summary>
        /// The values of the series: a reference or a literal array.
        /// </summary>
        public string Values
        {
            get { return this.values; }
            set
            {
                this.values = value;
                this.valueSource = null;
            }
        }

        public string XValues
        {
            get { return this.xValues; }
            set
            {
                this.xValues = value;
                this.categorySource = null;
            }
        }

        public string BubbleSizes
        {
            get { return this.bubbleSizes; }
            set
            {
                this.bubbleSizes = value;
                this.bubbleSource = null;
            }
        }

        private Worksheet GetSheet()
        {
            Chart chart = this.GetChart();
            return chart == null ? null : chart.GetWorksheet();
        }

        private SeriesValueSource MakeSource(string text)
        {
            if (text == null || text.Length == 0)
                return null;
            return new SeriesValueSource(this.worksheets, this.GetSheet(), text);
        }

        /// <summary>
        /// The values, the categories (falling back to the chart's categories) and the bubble sizes.
        /// </summary>
        internal CellValueSource method_16()
        {
            return this.GetValueSource();
        }

        internal CellValueSource method_18()
        {
            return this.GetCategoryData();
        }

        internal CellValueSource GetBubbleSizeData()
        {
            if (this.bubbleSource == null)
                this.bubbleSource = this.MakeSource(this.bubbleSizes);
            return this.bubbleSource;
        }

        internal SeriesValueSource GetValueSource()
        {
            if (this.valueSource == null)
                this.valueSource = this.MakeSource(this.values);
            return this.valueSource;
        }

        internal SeriesValueSource GetValuesData()
        {
            return this.GetValueSource();
        }

        internal SeriesValueSource GetCategoryData()
        {
            if (this.categorySource == null)
            {
                string text = this.xValues;
                if (text == null && this.collection != null)
                    text = this.collection.CategoryData;
                this.categorySource = this.MakeSource(text);
            }
            return this.categorySource;
        }

        /// <summary>
        /// The chart type of the series; a series without one of its own takes its group's, then
        /// the chart's.
        /// </summary>
        public ChartType Type
        {
            get
            {
                if (this.hasType)
                    return this.type;
                if (this.chartGroup != null)
                    return this.chartGroup.method_11();
                Chart chart = this.GetChart();
                return chart == null ? ChartType.Column : chart.Type;
            }
            set
            {
                this.type = value;
                this.hasType = true;
            }
        }

        internal Model.ChartGroup GetChartGroup()
        {
            return this.chartGroup;
        }

        internal void SetChartGroup(Model.ChartGroup group)
        {
            this.chartGroup = group;
        }

        /// <summary>
        /// The index of the series' chart group in the chart.
        /// </summary>
        internal int GetChartGroupIndex()
        {
            Chart chart = this.GetChart();
            if (chart == null || this.chartGroup == null)
                return 0;
            int i = ((System.Collections.IList)chart.GetChartGroups()).IndexOf(this.chartGroup);
            return i < 0 ? 0 : i;
        }

        /// <summary>
        /// The format of the series (fill, line, marker, bar shape), null until made.
        /// </summary>
        internal SeriesFormat bte()
        {
            return this.format;
        }

        internal SeriesFormat GetSeriesFormat()
        {
            if (this.format == null)
                this.format = new SeriesFormat(this);
            return this.format;
        }

        public Area Area
        {
            get { return this.GetSeriesFormat().GetArea(); }
        }

        public Line Border
        {
            get { return this.GetSeriesFormat().GetLine(); }
        }

        public Marker Marker
        {
            get { return this.GetSeriesFormat().GetMarker(); }
        }

        internal Marker GetMarker()
        {
            return this.GetSeriesFormat().GetMarker();
        }

        /// <summary>
        /// The area, line and marker when the series has them, else null.
        /// </summary>
        internal Area WS8uWVERy()
        {
            return this.format == null ? null : this.format.PeekArea();
        }

        internal Line nK63bnhWp()
        {
            return this.format == null ? null : this.format.PeekLine();
        }

        internal Marker LrNM03UYB()
        {
            return this.format == null ? null : this.format.PeekMarker();
        }

        public Bar3DShapeType Bar3DShapeType
        {
            get { return this.GetSeriesFormat().GetBarShape(); }
            set { this.GetSeriesFormat().SetBarShape(value); }
        }

        public bool Smooth
        {
            get { return this.format != null && this.format.IsSmooth(); }
            set { this.GetSeriesFormat().SetSmooth(value); }
        }

        public bool Shadow
        {
            get { return this.shadow; }
            set { this.shadow = value; }
        }

        public bool Has3DEffect
        {
            get { return this.has3DEffect; }
            set { this.has3DEffect = value; }
        }

        public bool IsColorVaried
        {
            get { return this.isColorVaried; }
            set { this.isColorVaried = value; }
        }

        public int Explosion
        {
            get { return this.explosion; }
            set { this.explosion = value; }
        }

        public short FirstSliceAngle
        {
            get { return this.firstSliceAngle; }
            set { this.firstSliceAngle = value; }
        }

        public bool HasLeaderLines
        {
            get { return this.hasLeaderLines; }
            set { this.hasLeaderLines = value; }
        }

        /// <summary>
        /// Whether the labels of the series asked for leader lines.
        /// </summary>
        internal bool ShowsLeaderLines()
        {
            return this.showLeaderLines;
        }

        internal void SetShowsLeaderLines(bool value)
        {
            this.showLeaderLines = value;
        }

        public DataLabels DataLabels
        {
            get
            {
                if (this.dataLabels == null)
                    this.dataLabels = new DataLabels(this.GetChart(), this);
                return this.dataLabels;
            }
        }

        internal DataLabels tw5tRgp93()
        {
            return this.dataLabels;
        }

        public ChartPointCollection Points
        {
            get
            {
                if (this.points == null)
                    this.points = new ChartPointCollection(this);
                return this.points;
            }
        }

        internal ChartPointCollection Hl9NQ2uRp()
        {
            return this.points;
        }

        internal ChartPointCollection GetPointsOrNull()
        {
            return this.points;
        }

        public TrendlineCollection TrendLines
        {
            get
            {
                if (this.trendLines == null)
                    this.trendLines = new TrendlineCollection(this);
                return this.trendLines;
            }
        }

        internal TrendlineCollection mQsr13mbx()
        {
            return this.trendLines;
        }

        internal TrendlineCollection GetTrendLinesOrNull()
        {
            return this.trendLines;
        }

        /// <summary>
        /// The first trend line, or null.
        /// </summary>
        internal Trendline TrendLine
        {
            get { return this.trendLines == null || this.trendLines.Count == 0 ? null : this.trendLines[0]; }
        }

        /// <summary>
        /// The error bars along X and along Y, made on first use.
        /// </summary>
        public ErrorBar XErrorBar
        {
            get
            {
                if (this.xErrorBar == null)
                    this.xErrorBar = new ErrorBar(this.GetChart(), this, false);
                return this.xErrorBar;
            }
        }

        public ErrorBar YErrorBar
        {
            get
            {
                if (this.yErrorBar == null)
                    this.yErrorBar = new ErrorBar(this.GetChart(), this, true);
                return this.yErrorBar;
            }
        }

        /// <summary>
        /// The error bars that were made, else null.
        /// </summary>
        internal ErrorBar XErrorBars
        {
            get { return this.xErrorBar; }
        }

        internal ErrorBar YErrorBars
        {
            get { return this.yErrorBar; }
        }

        internal ErrorBar bth()
        {
            return this.yErrorBar;
        }

        internal ErrorBar c6LX5Eh7C()
        {
            return this.xErrorBar;
        }

        public ShapePropertyCollection ShapeProperties
        {
            get
            {
                if (this.shapeProperties == null)
                    this.shapeProperties = new ShapePropertyCollection(this.GetChart(), this, ChartElementKind.ShapeOwnerKind.Series);
                return this.shapeProperties;
            }
        }

        internal ShapePropertyCollection GetExistingShapeProperties()
        {
            return this.shapeProperties;
        }
    }
}
