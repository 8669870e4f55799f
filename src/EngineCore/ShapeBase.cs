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
        internal ShapeBase()
        {
        }

        internal ShapeBase(Drawing2.RenderContext context, float left, float top, Styling4.ShapeStyle style)
        {
        }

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

        internal virtual GraphicsPath vmethod_0(RectangleF bounds) { return null; }

        internal virtual void ComputeTextBounds() { }

        internal virtual void Draw() { }

        internal virtual void DrawBackground() { }

        internal virtual void DrawBody() { }

        internal virtual void DrawBorder() { }

        internal virtual void DrawChart() { }

        internal virtual void DrawContent() { }

        internal virtual void DrawHighlight() { }

        internal virtual void DrawLabel() { }

        internal virtual void DrawShape() { }

        internal virtual void DrawText() { }

        internal virtual void Paint() { }

        internal virtual void PaintBackground() { }

        internal virtual void PaintContent() { }

        internal virtual void PaintFills() { }

        internal virtual void PaintFrame() { }

        internal virtual void PaintLabel() { }

        internal virtual void PaintMarker() { }

        internal virtual void PaintRuled() { }

        internal virtual void PaintSeries() { }

        internal virtual void Render() { }

        internal virtual void vmethod_3() { }
    }
}
