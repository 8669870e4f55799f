using System.Collections;
using System.Runtime.InteropServices;
using Aspose.Cells.Drawing;
using App.Charts.Placement;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents a framed chart element: titles, labels and the legend.
    /// </summary>
    [ComVisible(true)]
    public class ChartFrame
    {
        internal Chart chart;

        private Area area;

        private Line border;

        private Font font;

        /// <summary>
        /// The workbook font the frame's text uses, -1 for the chart's default font.
        /// </summary>
        private int fontIndex = -1;

        private bool shadow;

        private BackgroundMode backgroundMode = BackgroundMode.Transparent;

        /// <summary>
        /// Position and size in 1/4000 of the chart area.
        /// </summary>
        private int x;

        private int y;

        private int width;

        private int height;

        private bool isAutoLeft = true;

        private bool isAutoTop = true;

        private bool isAutoSize = true;

        private bool isAutomaticFormat = true;

        private bool autoScaleFont;

        private ChartPlacement linkedPlacement;

        private ChartTitleFormatting.FrameFormat frameFormat;

        private FrameKind.FrameType frameKind = FrameKind.FrameType.Custom;

        private ShapePropertyCollection shapeProperties;

        internal string text;

        /// <summary>
        /// The font settings of the text runs, null when the text has one font.
        /// </summary>
        internal ArrayList textRuns;

        private string linkedSource;

        private TextDirectionType textDirection = TextDirectionType.Context;

        private TextAlignmentType textHorizontalAlignment = TextAlignmentType.Center;

        private TextAlignmentType textVerticalAlignment = TextAlignmentType.Center;

        private int rotationAngle;

        private bool isOverlay;

        internal ChartFrame(Chart chart)
        {
            this.chart = chart;
        }

        internal Chart GetChart()
        {
            return this.chart;
        }

        internal Chart bso()
        {
            return this.chart;
        }

        internal WorksheetCollection GetWorksheets()
        {
            return this.chart == null ? null : this.chart.GetWorksheets();
        }

        /// <summary>
        /// The fill of the frame, created on first use.
        /// </summary>
        public Area Area
        {
            get
            {
                if (this.area == null)
                    this.area = new Area(this.chart, this);
                return this.area;
            }
        }

        public Line Border
        {
            get
            {
                if (this.border == null)
                    this.border = new Line(this.chart, this);
                return this.border;
            }
            set { this.border = value; }
        }

        /// <summary>
        /// The fill and the border as they stand: null where none was made.
        /// </summary>
        internal Area GetAreaOrNull() { return this.area; }
        internal Line GetBorderOrNull() { return this.border; }

        /// <summary>
        /// The font of the text; made from the workbook font at the frame's font index on first use.
        /// </summary>
        public Font Font
        {
            get
            {
                if (this.font == null)
                {
                    WorksheetCollection worksheets = this.GetWorksheets();
                    this.font = new Font(worksheets, this, false);
                    ArrayList fonts = worksheets == null ? null : worksheets.GetFonts();
                    int index = this.fontIndex > 4 ? this.fontIndex - 1 : this.fontIndex;
                    if (fonts != null && index >= 0 && index < fonts.Count && fonts[index] is Font)
                        this.font.CopyFrom((Font)fonts[index]);
                }
                return this.font;
            }
        }

        /// <summary>
        /// The font when one was made or set, else null.
        /// </summary>
        internal Font bsp()
        {
            return this.font;
        }

        internal Font GetFontOrNull()
        {
            return this.font;
        }

        internal Font GetFontSettings()
        {
            return this.font;
        }

        internal Font mmRuuLtZg()
        {
            return this.font;
        }

        internal int GetFontIndex()
        {
            return this.fontIndex;
        }

        /// <summary>
        /// Points the frame at another workbook font; a font made from the old index is dropped.
        /// </summary>
        internal void SetFontIndex(int index)
        {
            this.fontIndex = index;
            this.font = null;
        }

        public bool Shadow
        {
            get { return this.shadow; }
            set { this.shadow = value; }
        }

        public BackgroundMode BackgroundMode
        {
            get { return this.backgroundMode; }
            set { this.backgroundMode = value; }
        }

        internal void SetBackgroundMode(BackgroundMode mode)
        {
            this.backgroundMode = mode;
        }

        public int X
        {
            get { return this.x; }
            set
            {
                this.x = value;
                this.isAutoLeft = false;
            }
        }

        public int Y
        {
            get { return this.y; }
            set
            {
                this.y = value;
                this.isAutoTop = false;
            }
        }

        public int Width
        {
            get { return this.width; }
            set
            {
                this.width = value;
                this.isAutoSize = false;
            }
        }

        public int Height
        {
            get { return this.height; }
            set
            {
                this.height = value;
                this.isAutoSize = false;
            }
        }

        /// <summary>
        /// The setters below store a position or size as read, without touching the auto flags.
        /// </summary>
        internal void SetX(int value) { this.x = value; }
        internal void SetY(int value) { this.y = value; }
        internal void SetWidth(int value) { this.width = value; }
        internal void SetHeight(int value) { this.height = value; }
        internal int GetX() { return this.x; }
        internal int GetY() { return this.y; }
        internal int GetWidth() { return this.width; }
        internal int GetHeight() { return this.height; }
        internal int GetLeft() { return this.x; }
        internal int GetTop() { return this.y; }

        internal bool IsAutoLeft() { return this.isAutoLeft; }
        internal bool IsAutoTop() { return this.isAutoTop; }
        internal bool IsAutoSize() { return this.isAutoSize; }
        internal void SetAutoLeft(bool value) { this.isAutoLeft = value; }
        internal void SetAutoTop(bool value) { this.isAutoTop = value; }
        internal void SetAutoSize(bool value) { this.isAutoSize = value; }

        /// <summary>
        /// The frame is placed automatically: neither its left nor its top was given.
        /// </summary>
        internal bool IsAutoPlaced()
        {
            return this.isAutoLeft && this.isAutoTop;
        }

        /// <summary>
        /// The frame is sized automatically.
        /// </summary>
        internal bool OcVin2ErS()
        {
            return this.isAutoSize;
        }

        internal bool IsAutomaticFormat() { return this.isAutomaticFormat; }
        internal void SetAutomaticFormat(bool value) { this.isAutomaticFormat = value; }

        public bool AutoScaleFont
        {
            get { return this.autoScaleFont; }
            set { this.autoScaleFont = value; }
        }

        /// <summary>
        /// Font scaling follows the linked placement record when one is given.
        /// </summary>
        internal void SetAutoScaleFont(bool value, ChartPlacement placement)
        {
            this.autoScaleFont = value;
            this.linkedPlacement = placement;
        }

        internal ChartPlacement GetLinkedPlacement()
        {
            return this.linkedPlacement;
        }

        /// <summary>
        /// The frame rectangle as the chart file gave it, written in place of X, Y, Width, Height.
        /// </summary>
        internal void SetFrameFormat(ChartTitleFormatting.FrameFormat format)
        {
            this.frameFormat = format;
        }

        internal ChartTitleFormatting.FrameFormat GetFrameFormat()
        {
            return this.frameFormat;
        }

        internal FrameKind.FrameType GetFrameKind()
        {
            return this.frameKind;
        }

        internal FrameKind.FrameType GetFrameType()
        {
            return this.frameKind;
        }

        internal void SetFrameKind(FrameKind.FrameType kind)
        {
            this.frameKind = kind;
        }

        /// <summary>
        /// The drawing properties (fill, line, effects) as read from or written to chart XML.
        /// </summary>
        public ShapePropertyCollection ShapeProperties
        {
            get
            {
                if (this.shapeProperties == null)
                    this.shapeProperties = new ShapePropertyCollection(this.chart, this, ChartElementKind.ShapeOwnerKind.Frame);
                return this.shapeProperties;
            }
        }

        internal ShapePropertyCollection GetShapePropertiesOrNull()
        {
            return this.shapeProperties;
        }

        public virtual string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }

        internal ArrayList GetOrCreateTextRuns()
        {
            if (this.textRuns == null)
                this.textRuns = new ArrayList();
            return this.textRuns;
        }

        internal void SetTextRuns(ArrayList runs)
        {
            this.textRuns = runs;
        }

        internal ArrayList GetTextRuns()
        {
            return this.textRuns;
        }

        public string LinkedSource
        {
            get { return this.linkedSource; }
            set { this.linkedSource = value; }
        }

        internal string GetLinkedSource() { return this.linkedSource; }
        internal void SetLinkedSource(string value) { this.linkedSource = value; }

        public TextDirectionType TextDirection
        {
            get { return this.textDirection; }
            set { this.textDirection = value; }
        }

        public TextAlignmentType TextHorizontalAlignment
        {
            get { return this.textHorizontalAlignment; }
            set { this.textHorizontalAlignment = value; }
        }

        public TextAlignmentType TextVerticalAlignment
        {
            get { return this.textVerticalAlignment; }
            set { this.textVerticalAlignment = value; }
        }

        public virtual int RotationAngle
        {
            get { return this.rotationAngle; }
            set { this.rotationAngle = value; }
        }

        /// <summary>
        /// The body properties of the text as the chart file gave them.
        /// </summary>
        internal object TextSettings { get; set; }

        /// <summary>
        /// Whether the element may overlap the plot area.
        /// </summary>
        internal void SetOverlay(bool value)
        {
            this.isOverlay = value;
        }

        internal bool IsOverlay()
        {
            return this.isOverlay;
        }

        /// <summary>
        /// Copies position, formatting and text settings from another frame.
        /// </summary>
        internal void CopyFrameFrom(ChartFrame source)
        {
            this.x = source.x;
            this.y = source.y;
            this.width = source.width;
            this.height = source.height;
            this.isAutoLeft = source.isAutoLeft;
            this.isAutoTop = source.isAutoTop;
            this.isAutoSize = source.isAutoSize;
            this.isAutomaticFormat = source.isAutomaticFormat;
            this.shadow = source.shadow;
            this.backgroundMode = source.backgroundMode;
            this.fontIndex = source.fontIndex;
            if (source.font != null)
                this.Font.CopyFrom(source.font);
            if (source.area != null)
                this.Area.CopyFrom(source.area);
            if (source.border != null)
                this.Border.CopyFrom(source.border);
            this.text = source.text;
            this.linkedSource = source.linkedSource;
            this.textDirection = source.textDirection;
            this.textHorizontalAlignment = source.textHorizontalAlignment;
            this.textVerticalAlignment = source.textVerticalAlignment;
            this.rotationAngle = source.rotationAngle;
            this.autoScaleFont = source.autoScaleFont;
            this.isOverlay = source.isOverlay;
        }

        private string layoutMode;

        /// <summary>
        /// Clears the default fill and border of a frame that is read from chart XML, where a
        /// missing shape element means no fill and no line.
        /// </summary>
        internal void ClearDefaults()
        {
            this.Area.Formatting = FormattingType.None;
            this.Border.IsVisible = false;
        }

        /// <summary>
        /// The layout mode (inner or outer plot area) as the template gave it.
        /// </summary>
        internal void SetLayoutMode(string mode)
        {
            this.layoutMode = mode;
        }

        internal string GetLayoutMode()
        {
            return this.layoutMode;
        }
    }
}
