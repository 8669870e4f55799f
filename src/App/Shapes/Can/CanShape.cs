/*
 * Paints an upright cylinder in the box set by Left, Top and the context's bounds: a full ellipse
 * one third of the height tall at the top, two vertical sides, and the lower half of a matching
 * ellipse at the bottom. Fill and stroke are each drawn only when their style allows it, then the
 * style text is drawn. Anti-aliasing is switched on for the whole call, and the earlier smoothing
 * mode is put back at the end.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;
using RenderTargets;
using Annotations.Rendering;
namespace App.Shapes.Can
{
    class CanShape : ShapeBase
    {
        internal CanShape(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
        }
        internal override void Paint()
        {
            // The box is positioned at Left and Top and sized by GetBounds().
            float left = Left, top = Top, width = ShapeContext.GetBounds().Width, height = ShapeContext.GetBounds().Height;
            RectangleF bounds = new RectangleF(left, top, width, height);
            SmoothingMode previousMode = GraphicsCanvas.GetSmoothingMode();
            GraphicsCanvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            // This rectangle path only gives the fill brush its extent over the whole box; it is
            // never filled or stroked itself.
            GraphicsPath GraphicsPath = new GraphicsPath();
            GraphicsPath.AddRectangle(bounds);
            Brush fillBrush = AnnotationRenderer.CreatePathBrush(ShapeContext.GetFillStyle(), GraphicsPath);
            Pen pen = AnnotationRenderer.CreatePen(ShapeContext.GetLineFormat());
            if (!ShapeContext.GetFillStyle().Hidden)
            {
                // The top ellipse is filled on its own so that its upper half, which the body
                // outline below does not cover, is painted too. Example: height 90 gives a 30-tall
                // ellipse from top to top+30, centred at top+15 (height/6).
                GraphicsCanvas.FillEllipse(fillBrush, left, top, width, height / 3);
                GraphicsPath outline = new GraphicsPath();
                // Sweeping from 0 to 180 degrees in screen coordinates traces the lower half of
                // the top ellipse, ending at its left point (left, top + height/6), where the left
                // side line starts.
                outline.AddArc(left, top, width, height / 3, 0, 180);
                outline.AddLine(left, top + height / 6, left, top + 5f * height / 6);
                // Starting at 180 and sweeping -180 traces the lower half of the bottom ellipse
                // from left to right, ending at the right side line's lower end.
                outline.AddArc(left, top + 2 * height / 3, width, height / 3, 180, -180);
                outline.AddLine(left + width, top + 5f * height / 6, left + width, top + height / 6);
                outline.CloseFigure();
                GraphicsCanvas.FillPath(fillBrush, outline);
            }
            if (!ShapeContext.GetLineFormat().HasNoLine())
            {
                // The top ellipse is stroked whole so its back rim shows, unlike the bottom, where
                // only the front half is drawn.
                GraphicsCanvas.DrawEllipse(pen, left, top, width, height / 3);
                GraphicsCanvas.DrawArc(pen, left, top, width, height / 3, 0, 180);
                GraphicsCanvas.DrawLine(pen, left, top + height / 6, left, top + 5f * height / 6);
                GraphicsCanvas.DrawArc(pen, left, top + 2 * height / 3, width, height / 3, 180, -180);
                GraphicsCanvas.DrawLine(pen, left + width, top + 5f * height / 6, left + width, top + height / 6);
            }
            base.DrawStyleText();
            // Restoring the saved mode keeps the anti-aliasing change from carrying over to
            // whatever the canvas draws next.
            GraphicsCanvas.SetSmoothingMode(previousMode);
        }
    }
}
