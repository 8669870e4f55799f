using System;
using System.Drawing;
using Aspose.Cells;
using Aspose.Cells.Charts;
using Aspose.Cells.Drawing;

namespace ChartXmlImport
{
    /// <summary>
    /// The settings of one chart of a chart template.
    /// </summary>
    internal class ChartStyle
    {
        private string templateName;
        private ChartType chartType = ChartType.Column;
        private string lineType;
        private string linePattern;
        private Color fillColor = Color.Empty;
        private Color lineColor = Color.Empty;
        private MsoLineDashStyle dashStyle = MsoLineDashStyle.Solid;
        private int lineWeight;
        private double transparency;
        private Aspose.Cells.Font font;
        private bool is3D;
        private bool stacked;
        private bool percentStacked;
        private bool depthColumn;
        private string explosion;
        private ChartMarkerType markerStyle;
        private double markerSize;
        private string direction;
        private string firstSliceAngle;
        private bool varyColors;
        private bool rightAngleAxes;
        private Bar3DShapeType barShape = Bar3DShapeType.Box;
        private LabelPositionType labelPosition = LabelPositionType.BestFit;
        private TickLabelPositionType tickLabelPosition = TickLabelPositionType.NextToAxis;
        private string labelContent;
        private bool showsLabelKey;
        private bool showsLabelPercentage;
        private DataLablesSeparatorType labelSeparator;
        private string noFill;
        private string rotation;

        internal void SetTemplateName(string name) { this.templateName = name; }
        internal string GetTemplateName() { return this.templateName; }

        /// <summary>
        /// The type the chart is first added with; the template's series set the real one later.
        /// </summary>
        internal ChartType GetChartType() { return this.chartType; }

        internal void SetLineType(string value) { this.lineType = value; }
        internal void SetLinePattern(string value) { this.linePattern = value; }
        internal void SetFillColor(Color value) { this.fillColor = value; }
        internal Color GetFillColor() { return this.fillColor; }
        internal void SetLineColor(Color value) { this.lineColor = value; }
        internal Color GetLineColor() { return this.lineColor; }
        internal void SetDashStyle(MsoLineDashStyle value) { this.dashStyle = value; }
        internal MsoLineDashStyle GetDashStyle() { return this.dashStyle; }
        internal void SetLineWeight(int value) { this.lineWeight = value; }
        internal int GetLineWeight() { return this.lineWeight; }
        internal void SetTransparency(double value) { this.transparency = value; }
        internal string GetNoFill() { return this.noFill; }
        internal string GetRotation() { return this.rotation; }

        /// <summary>
        /// Creates the style's font from the workbook's default font; GetFont answers null until then.
        /// </summary>
        internal void CreateFont(WorksheetCollection worksheets)
        {
            this.font = new Aspose.Cells.Font(worksheets, this, false);
        }

        internal Aspose.Cells.Font GetFont() { return this.font; }

        internal void Set3D(bool value) { this.is3D = value; }
        internal bool Is3D() { return this.is3D; }
        internal void SetStacked(bool value) { this.stacked = value; }
        internal bool IsStacked() { return this.stacked; }
        internal void SetPercentStacked(bool value) { this.percentStacked = value; }
        internal bool IsPercentStacked() { return this.percentStacked; }
        internal void SetDepthColumn(bool value) { this.depthColumn = value; }
        internal bool IsDepthColumn() { return this.depthColumn; }
        internal void SetExplosion(string value) { this.explosion = value; }
        internal string GetExplosion() { return this.explosion; }
        internal void SetMarkerStyle(ChartMarkerType value) { this.markerStyle = value; }
        internal void SetMarkerSize(double value) { this.markerSize = value; }
        internal void SetDirection(string value) { this.direction = value; }

        /// <summary>
        /// A horizontal direction turns columns into bars.
        /// </summary>
        internal bool IsHorizontal()
        {
            return this.direction != null && string.Equals(this.direction.Trim(), "horizontal", StringComparison.OrdinalIgnoreCase);
        }

        internal void SetFirstSliceAngle(string value) { this.firstSliceAngle = value; }
        internal string GetFirstSliceAngle() { return this.firstSliceAngle; }
        internal void SetVaryColors(bool value) { this.varyColors = value; }
        internal void SetRightAngleAxes(bool value) { this.rightAngleAxes = value; }
        internal bool GetRightAngleAxes() { return this.rightAngleAxes; }
        internal void SetBarShape(Bar3DShapeType value) { this.barShape = value; }
        internal Bar3DShapeType GetBarShape() { return this.barShape; }
        internal void SetLabelPosition(LabelPositionType value) { this.labelPosition = value; }
        internal LabelPositionType GetLabelPosition() { return this.labelPosition; }
        internal void SetTickLabelPosition(TickLabelPositionType value) { this.tickLabelPosition = value; }
        internal TickLabelPositionType GetTickLabelPosition() { return this.tickLabelPosition; }
        internal void SetLabelContent(string value) { this.labelContent = value; }
        internal string GetLabelContent() { return this.labelContent; }
        internal void SetShowsLabelKey(bool value) { this.showsLabelKey = value; }
        internal bool ShowsLabelKey() { return this.showsLabelKey; }
        internal void SetShowsLabelPercentage(bool value) { this.showsLabelPercentage = value; }
        internal bool ShowsLabelPercentage() { return this.showsLabelPercentage; }
        internal void SetLabelSeparator(DataLablesSeparatorType value) { this.labelSeparator = value; }
        internal DataLablesSeparatorType GetLabelSeparator() { return this.labelSeparator; }
    }
}
