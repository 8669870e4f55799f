/*
 * Paints a rectangle over the box set by Left, Top and the context's bounds. The stroke adds a
 * vertical line an eighth of the width in from the left and a horizontal line an eighth of the
 * height down from the top. After fill and stroke the style text is drawn and the saved smoothing
 * mode is restored.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;
using RenderTargets;
using Annotations.Rendering;
namespace App.Shapes.FlowchartInternalStorage
{
    class InternalStorageShape : ShapeBase
    {
        internal InternalStorageShape(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
        }
        internal override void Paint()
        {
            float left = Left, top = Top, width = ShapeContext.GetBounds().Width, height = ShapeContext.GetBounds().Height;
            RectangleF bounds = new RectangleF(left, top, width, height);
            GraphicsPath GraphicsPath = new GraphicsPath();
            // The rectangle path is given to the fill brush so the brush spans the whole box.
            GraphicsPath.AddRectangle(bounds);
            Brush fillBrush = AnnotationRenderer.CreatePathBrush(ShapeContext.GetFillStyle(), GraphicsPath);
            SmoothingMode previousMode = GraphicsCanvas.GetSmoothingMode();
            GraphicsCanvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            Pen pen = AnnotationRenderer.CreatePen(ShapeContext.GetLineFormat());
            // When a style is hidden (Hidden, HasNoLine), the fill or the stroke for that style is
            // skipped.
            if (!ShapeContext.GetFillStyle().Hidden)
                GraphicsCanvas.FillRectangle(fillBrush, bounds);
            if (!ShapeContext.GetLineFormat().HasNoLine())
            {
                GraphicsCanvas.DrawRectangle(pen, left, top, width, height);
                // Example: width 160 and height 80 put the vertical divider at left+20 and the
                // horizontal one at top+10; both run the full length of the box.
                GraphicsCanvas.DrawLine(pen, left + width / 8, top, left + width / 8, top + height);
                GraphicsCanvas.DrawLine(pen, left, top + height / 8, left + width, top + height / 8);
            }
            base.DrawStyleText();
            GraphicsCanvas.SetSmoothingMode(previousMode);
        }
    }
}
