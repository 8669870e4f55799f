using System.Drawing;
using System.Drawing.Drawing2D;

namespace EngineCore
{
    /// <summary>
    /// Base of the shapes and chart parts that draw themselves. Each one is built from a render
    /// context, its left and top, and its style; a subclass gives its outline through one of the
    /// path builders below and its drawing through one of the drawing steps.
    /// </summary>
    internal abstract class ShapeBase
    {
        /// <summary>The preset variants (1 to 4) of ShapeStyle.PresetType, named by the flip they stand for.</summary>
        internal static class FlipMode
        {
            internal const int None = 1;
            internal const int Vertical = 2;
            internal const int Both = 3;
            internal const int Horizontal = 4;
        }

        /// <summary>The same variants named by the side the shape leans or points to.</summary>
        internal static class AlignmentType
        {
            internal const int Left = FlipMode.None;
            internal const int Right = FlipMode.Vertical;
            internal const int Both = FlipMode.Both;
            internal const int LeftOrRight = FlipMode.Horizontal;
        }

        /// <summary>The same variants named by the diagonal whose corners take the first radius.</summary>
        internal static class CornerPreset
        {
            internal const int TopLeftDiagonal = FlipMode.None;
            internal const int TopRightDiagonal = FlipMode.Vertical;
            internal const int TopLeftDiagonalAlternate = FlipMode.Both;
            internal const int TopRightDiagonalAlternate = FlipMode.Horizontal;
        }

        private RenderTargets.RenderContext canvas;

        private Styling4.ShapeStyle style;

        private float left;

        private float top;

        private float offset;

        internal ShapeBase()
        {
        }

        internal ShapeBase(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style)
        {
            this.canvas = context;
            this.left = left;
            this.top = top;
            this.style = style;
        }

        /// <summary>The drawing target the shape draws into.</summary>
        internal RenderTargets.RenderContext Canvas { get { return this.canvas; } }

        internal RenderTargets.RenderContext GraphicsCanvas { get { return this.canvas; } }

        internal RenderTargets.RenderContext oKdpnQj6d { get { return this.canvas; } }

        internal RenderTargets.RenderContext Surface { get { return this.canvas; } }

        /// <summary>The formatting the shape is drawn with: bounds, fill, line, text, adjustments.</summary>
        internal Styling4.ShapeStyle ShapeContext { get { return this.style; } }

        internal Styling4.ShapeStyle RenderContext { get { return this.style; } }

        internal Styling4.ShapeStyle Context { get { return this.style; } }

        internal Styling4.ShapeStyle Style { get { return this.style; } }

        /// <summary>The adjustment list of the shape's style.</summary>
        internal Aspose.Cells.Drawing.AdjustValueList ShapeAdjustments { get { return this.style.ShapeAdjustments; } }

        /// <summary>The left edge the shape is drawn at.</summary>
        internal float Left { get { return this.left; } }

        internal float OriginX { get { return this.left; } }

        internal float OffsetX { get { return this.left; } }

        internal float LeftShift { get { return this.left; } }

        internal float StartX { get { return this.left; } }

        internal float X { get { return this.left; } }

        internal float drawX_Real { get { return this.left; } }

        internal float PositionX { get { return this.left; } }

        internal float oftx { get { return this.left; } }

        internal float posX { get { return this.left; } }

        /// <summary>The top edge the shape is drawn at.</summary>
        internal float Top { get { return this.top; } }

        internal float OriginY { get { return this.top; } }

        internal float OffsetY { get { return this.top; } }

        internal float ofty { get { return this.top; } }

        internal float TopShift { get { return this.top; } }

        internal float StartY { get { return this.top; } }

        internal float Y { get { return this.top; } }

        internal float drawY_Real { get { return this.top; } }

        internal float PositionY { get { return this.top; } }

        internal float posY { get { return this.top; } }

        /// <summary>
        /// How far the style's own drawing points (its offsets) are moved, on both axes, when this
        /// copy of the shape is drawn; 0 unless set.
        /// </summary>
        internal float Offset { get { return this.offset; } set { this.offset = value; } }

        /// <summary>
        /// The last drawing step of every shape: the style's text, laid out in its text bounds.
        /// </summary>
        internal void DrawStyleText()
        {
            Styling4.ShapeStyle s = this.style;
            if (s == null || this.canvas == null)
            {
                return;
            }
            ChartGraphics.GraphicsHelper.DrawLabel(this.canvas, s, s.GetTextBounds(), s.GetText(), s.GetTextDirection(), s.GetFont(), s.GetTextColor(), s.GetHorizontalAlignment(), s.GetVerticalAlignment());
        }

        internal void PaintText() { this.DrawStyleText(); }

        internal void CompleteRender() { this.DrawStyleText(); }

        internal void FinishDraw() { this.DrawStyleText(); }

        internal void FinishRender() { this.DrawStyleText(); }

        // DrawContent, DrawLabel, DrawText and PaintContent below are text steps as well: a shape
        // that does not lay out its own text ends its drawing with one of them.

        internal virtual GraphicsPath BuildCornerPath(RectangleF bounds) { return null; }

        internal virtual GraphicsPath BuildOutline(RectangleF bounds) { return null; }

        internal virtual GraphicsPath BuildPath(RectangleF bounds) { return null; }

        internal virtual GraphicsPath BuildPolygonPath(RectangleF bounds) { return null; }

        internal virtual GraphicsPath BuildStarPath(RectangleF bounds) { return null; }

        internal virtual GraphicsPath BuildTrapezoidPath(RectangleF bounds) { return null; }

        internal virtual GraphicsPath BuildTrianglePath(RectangleF bounds) { return null; }

        internal virtual GraphicsPath CreateOutline(RectangleF bounds) { return null; }

        internal virtual GraphicsPath CreatePath(RectangleF bounds) { return null; }

        internal virtual GraphicsPath CreateShapePath(RectangleF bounds) { return null; }

        internal virtual GraphicsPath GetGeometryPath(RectangleF bounds) { return null; }

        internal virtual GraphicsPath GetOutlinePath(RectangleF bounds) { return null; }

        internal virtual GraphicsPath BuildShapePath(RectangleF bounds) { return null; }

        internal virtual void ComputeTextBounds() { }

        internal virtual void Draw() { }

        internal virtual void DrawBackground() { }

        internal virtual void DrawBody() { }

        internal virtual void DrawBorder() { }

        internal virtual void DrawChart() { }

        internal virtual void DrawContent() { this.DrawStyleText(); }

        internal virtual void DrawHighlight() { }

        internal virtual void DrawLabel() { this.DrawStyleText(); }

        internal virtual void DrawShape() { }

        internal virtual void DrawText() { this.DrawStyleText(); }

        internal virtual void Paint() { }

        internal virtual void PaintBackground() { }

        internal virtual void PaintContent() { this.DrawStyleText(); }

        internal virtual void PaintFills() { }

        internal virtual void PaintFrame() { }

        internal virtual void PaintLabel() { }

        internal virtual void PaintMarker() { }

        internal virtual void PaintRuled() { }

        internal virtual void PaintSeries() { }

        internal virtual void Render() { }

        internal virtual void PaintShape() { }
    }
}
