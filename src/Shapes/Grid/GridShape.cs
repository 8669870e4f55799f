/*
 * Draws directly onto Canvas: a rectangle at Left and Top sized by the style bounds, with one
 * vertical and one horizontal divider an eighth of the way in, followed by the label.
 */
using RenderTargets;
using Styling4;
using System.Drawing.Drawing2D;
using ChartGraphics;
using System.Drawing;
using EngineCore;

namespace Shapes.Grid
{
    class GridShape : ShapeBase
    {
        internal GridShape(RenderContext context, float width, float height, ShapeStyle style) : base(context, width, height, style)
        {
        }

        internal override void DrawBody()
        {
            float num = Left;
            float top = Top;
            float width = Style.GetBounds().Width;
            float height = Style.GetBounds().Height;

            var rect = new RectangleF(num, top, width, height);
            var gp = new GraphicsPath();
            gp.AddRectangle(rect);
            Brush brush = GraphicsHelper.CreatePathBrush(Style.GetFill(), gp);
            // The current smoothing mode is saved here and restored only after the label, so the
            // fill, the lines and the label are all antialiased, and the caller's mode then comes
            // back.
            SmoothingMode mode = Canvas.GetSmoothingMode();
            Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            Pen borderPen = GraphicsHelper.CreateDashedPen(Style.GetLine());
            if (!Style.GetFill().IsUnfilled())
            {
                Canvas.FillRectangle(brush, rect);
            }
            if (!Style.GetLine().IsNone())
            {
                Canvas.DrawRectangle(borderPen, num, top, width, height);
                // For a width of 80 the vertical divider sits at Left + 10.
                Canvas.DrawLine(borderPen, (num + width / 8f), top, (num + width / 8f), top + height);
                Canvas.DrawLine(borderPen, num, (top + height / 8f), num + width, (top + height / 8f));
            }
            base.DrawLabel();
            Canvas.SetSmoothingMode(mode);
        }
    }
}
