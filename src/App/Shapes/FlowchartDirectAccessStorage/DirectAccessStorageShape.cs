/*
 * Paints a horizontal cylinder in the box set by Left, Top and the context's bounds. The right end
 * is a full ellipse one third of the width wide, the left end is the left half of a matching
 * ellipse, and straight top and bottom edges join them. After the fill and stroke, the style text
 * is drawn and the smoothing mode saved at the start is restored.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;
using RenderTargets;
using Annotations.Rendering;
namespace App.Shapes.FlowchartDirectAccessStorage
{
    class DirectAccessStorageShape : ShapeBase
    {
        internal DirectAccessStorageShape(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
        }
        internal override void Paint()
        {
            // The box is positioned at Left and Top and sized by GetBounds(), not by a
            // bounds argument.
            float left = Left, top = Top, width = ShapeContext.GetBounds().Width, height = ShapeContext.GetBounds().Height;
            RectangleF bounds = new RectangleF(left, top, width, height);
            SmoothingMode previousMode = GraphicsCanvas.GetSmoothingMode();
            GraphicsCanvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            // This rectangle only sets the area that the fill brush spans.
            GraphicsPath GraphicsPath = new GraphicsPath();
            GraphicsPath.AddRectangle(bounds);
            Brush fillBrush = AnnotationRenderer.CreatePathBrush(ShapeContext.GetFillStyle(), GraphicsPath);
            Pen pen = AnnotationRenderer.CreatePen(ShapeContext.GetLineFormat());
            // The fill and the stroke are each skipped independently when Hidden or HasNoLine is set
            // for their style.
            if (!ShapeContext.GetFillStyle().Hidden)
            {
                // The right-end ellipse is filled whole so that its right half, which lies outside
                // the body outline, is painted too. Example: width 300 places it from left+200 to
                // left+300, centred at left+250 (5*width/6).
                GraphicsCanvas.FillEllipse(fillBrush, left + 2f * width / 3f, top, width / 3f, height);
                GraphicsPath outline = new GraphicsPath();
                // Sweeping from 90 through 180 to 270 degrees traces the left half of the
                // right-end ellipse, from its bottom point up to its top point.
                outline.AddArc(left + 2f * width / 3f, top, width / 3f, height, 90f, 180f);
                outline.AddLine(left + 5f * width / 6f, top + height, left + width / 6f, top + height);
                // The left-end arc uses the same angles, so only the left half of that ellipse
                // belongs to the body.
                outline.AddArc(left, top, width / 3f, height, 90f, 180f);
                outline.AddLine(left + width / 6f, top, left + 5f * width / 6f, top);
                outline.CloseFigure();
                GraphicsCanvas.FillPath(fillBrush, outline);
            }
            if (!ShapeContext.GetLineFormat().HasNoLine())
            {
                // The stroke draws the right ellipse in full but only the left half of the left
                // one, so no curve is drawn inside the body at the left end.
                GraphicsCanvas.DrawEllipse(pen, left + 2f * width / 3f, top, width / 3f, height);
                GraphicsCanvas.DrawArc(pen, left + 2f * width / 3f, top, width / 3f, height, 90, 180);
                GraphicsCanvas.DrawLine(pen, left + 5f * width / 6f, top + height, left + width / 6f, top + height);
                GraphicsCanvas.DrawArc(pen, left, top, width / 3f, height, 90, 180);
                GraphicsCanvas.DrawLine(pen, left + width / 6f, top, left + 5f * width / 6f, top);
            }
            base.DrawStyleText();
            // Restoring the saved mode keeps anti-aliasing from carrying over to later drawing on
            // the canvas.
            GraphicsCanvas.SetSmoothingMode(previousMode);
        }
    }
}
