/*
 * Fills and strokes the outlines that a PathBuilder produces for the shape's bounds, with
 * anti-aliasing on while drawing. It then draws the label and restores the earlier smoothing mode.
 */
using Annotations.Rendering;
using Glyphs;
using EngineCore;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Shapes.Outlines
{
    internal class OutlinedPathRenderer : ShapeBase
    {
        internal OutlinedPathRenderer(RenderTargets.RenderContext a, float b, float c, Styling4.ShapeStyle e) : base(a, b, c, e)
        {
        }

        internal override void Draw()
        {
            PathBuilder builder = new PathBuilder();
            builder.SetSource(PathStyle.RenderMode.const_76);
            RectangleF rectangleF = new RectangleF(Left, Top, ShapeContext.GetBounds().Width, ShapeContext.GetBounds().Height);
            SmoothingMode smoothingMode = GraphicsCanvas.GetSmoothingMode();
            GraphicsCanvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            Pen pen = AnnotationRenderer.CreatePen(ShapeContext.GetLineFormat());
            // The builder returns separate paths for the given position and size, and the loop
            // draws each one in turn.
            GraphicsPath[] path = builder.BuildPaths(rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
            int num = path.Length;
            // An empty array ends the method here, before the label step.
            if (num == 0) return;
            for (int i = 0; i < num; i++)
            {
                // Each path is filled before it is stroked, so the outline stays visible on top of
                // the fill. A hidden fill or pen is skipped.
                if (!ShapeContext.GetFillStyle().Hidden)
                {
                    // The brush is built against each path in turn rather than the whole bounds.
                    Brush brush = AnnotationRenderer.CreatePathBrush(ShapeContext.GetFillStyle(), path[i]);
                    GraphicsCanvas.FillPath(brush, path[i]);
                }
                if (!ShapeContext.GetLineFormat().HasNoLine()) GraphicsCanvas.DrawPath(pen, path[i]);
            }
            base.DrawLabel();
            GraphicsCanvas.SetSmoothingMode(smoothingMode);
        }
    }
}
