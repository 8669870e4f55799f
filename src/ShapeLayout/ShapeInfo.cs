using PresetGeometry = PresetGeometries.PresetGeometry;

namespace ShapeLayout {

/// <summary>
/// Saved placement data for a drawing shape; ApplyToShape writes it back using the mode named by
/// ActionKind.
/// </summary>
internal class ShapeInfo {
internal string PlacementName;
internal int BottomRow;
internal int BottomColumn;
internal int TopRow;
internal int TopColumn;
internal int RightOffset;
internal int BottomOffset;
internal int LeftOffset;
internal int TopOffset;
/// <summary>
/// The name shown for the shape, as the drawing gives it.
/// </summary>
internal string DisplayName;
/// <summary>
/// The row offset that the anchor is built with; the same value as TopOffset.
/// </summary>
internal int BottomRowOffset {
get { return this.TopOffset; }
set { this.TopOffset = value; }
}
internal double RelativeLeft;
internal double RelativeTop;
internal double RelativeRight;
internal double RelativeBottom;
internal int Width;
internal int Height;
internal int Left;
internal int Top;
internal int PixelWidth;
internal int PixelHeight;
internal string ShapeName;
internal bool IsAnchored;
internal bool UsePixelBounds;
internal string ActionKind;
internal string Caption;
internal string Description;
internal string Tag;
internal string Remarks;

private Aspose.Cells.Drawing.MsoDrawingType drawingType;

internal PresetGeometry ShapeKind;

internal Aspose.Cells.Drawing.AutoShapeType AutoShape;

internal Aspose.Cells.Drawing.Shape Shape;
/// <summary>
/// A live Shape takes priority over the stored drawing type.
/// </summary>
internal Aspose.Cells.Drawing.MsoDrawingType GetDrawingType() {
if (this.Shape == null) {
return this.drawingType;
}
return this.Shape.MsoDrawingType;
}
internal void SetDrawingType(Aspose.Cells.Drawing.MsoDrawingType drawingType) {
this.drawingType = drawingType;
}
internal Aspose.Cells.Drawing.AutoShapeType GetAutoShape() {
// Unknown means not yet resolved, so it is derived from ShapeKind once and cached.
if (this.AutoShape == Aspose.Cells.Drawing.AutoShapeType.Unknown) {
this.AutoShape = App.CellFormatting.EnumConverters.ToAutoShapeType(this.ShapeKind);
}
return this.AutoShape;
}
internal void SetAutoShape(Aspose.Cells.Drawing.AutoShapeType autoShape) {
this.AutoShape = autoShape;
}

internal void ApplyToShape() {
if (this.ActionKind == Resources2.FeatureFlags.GetString(559052)) {
// Shapes on a chart sheet only take a new size; all other shapes get full bounds.
if (this.Shape != null && this.Shape is Aspose.Cells.Drawing.ChartShape && this.Shape.GetWorksheet().Type == Aspose.Cells.SheetType.Chart) {
this.Shape.Width = this.Width;
this.Shape.Height = this.Height;
}
else {
this.Shape.SetBounds(this.Left, this.Top, this.Width, this.Height);
}
}
else if (this.ActionKind == Resources2.FeatureFlags.GetString(559084)) {
this.Shape.SetAnchorWithSize(this.TopRow, this.TopColumn, this.BottomRow, this.BottomColumn, this.Height, this.Width);
}
else if (this.ActionKind == Resources2.FeatureFlags.GetString(559114)) {
if (this.UsePixelBounds) {
this.Shape.SetBounds(this.Left, this.Top, this.PixelWidth, this.PixelHeight);
}
else {
int dpi = this.Shape.GetWorksheets().GetDpi();
// The stored position is scaled to pixels with the workbook's DPI; the stored width and
// height are pixels already.
this.Shape.SetBounds(App.CellFormatting.EnumConverters.ScaleToPixels(this.Left, dpi), App.CellFormatting.EnumConverters.ScaleToPixels(this.Top, dpi), this.Width, this.Height);
}
}
else if (this.ActionKind == Resources2.FeatureFlags.GetString(559142)) {
if (this.Shape.IsInGroup()) {
// Relative fractions are scaled by 4000, so 0.25 to 0.75 gives offset 1000 and extent 2000.
this.Shape.SetGroupBounds(
(int)(this.RelativeLeft * 4000.0), (int)(this.RelativeTop * 4000.0), 
(int)((this.RelativeRight - this.RelativeLeft) * 4000.0), 
(int)((this.RelativeBottom - this.RelativeTop) * 4000.0));
}
else {
this.Shape.SetBounds(
(int)(this.RelativeLeft * 4000.0), (int)(this.RelativeTop * 4000.0), 
(int)((this.RelativeRight - this.RelativeLeft) * 4000.0), 
(int)((this.RelativeBottom - this.RelativeTop) * 4000.0));
}
}
else {
// Any other ActionKind falls back to cell anchoring with per-edge offsets.
this.Shape.SetAnchor(this.TopRow, this.TopColumn, this.BottomRow, this.BottomColumn, this.LeftOffset, this.TopOffset, this.RightOffset, this.BottomOffset);
}
// Placement is applied last, and only when a name is given, so the bounds set above are kept.
if (this.PlacementName != null && this.PlacementName.Length != 0) {
this.Shape.Placement = App.CellFormatting.EnumConverters.ParsePlacementType(this.PlacementName);
}
}
public ShapeInfo() {
this.drawingType = Aspose.Cells.Drawing.MsoDrawingType.CellsDrawing;
this.ShapeKind = PresetGeometry.Default;
this.AutoShape = Aspose.Cells.Drawing.AutoShapeType.Unknown;
}
}
}
