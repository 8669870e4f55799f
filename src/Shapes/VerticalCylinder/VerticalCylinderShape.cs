/*
 * Draws an upright cylinder directly onto Canvas. A full ellipse one third of the height tall
 * forms the top face, the lower half of a matching ellipse in the bottom third forms the base, and
 * straight sides join them a sixth in from top and bottom. Fill comes before the outline, and the
 * label is drawn before the smoothing mode is restored.
 */
using RenderTargets;
using Styling4;
using System.Drawing.Drawing2D;
using ChartGraphics;
using System.Drawing;
using EngineCore;

namespace Shapes.VerticalCylinder
{
    class VerticalCylinderShape : ShapeBase
    {
        internal VerticalCylinderShape(RenderContext context, float width, float height, ShapeStyle style) : base(context, width, height, style)
        {
        }

        internal override void DrawBody()
        {
            float num = Left;
            float top = Top;
            float width = Style.GetBounds().Width;
            float height = Style.GetBounds().Height;

            var rect = new RectangleF(num, top, width, height);
            SmoothingMode mode = Canvas.GetSmoothingMode();
            Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            GraphicsPath gp = new GraphicsPath();
            gp.AddRectangle(rect);
            Brush brush = GraphicsHelper.CreatePathBrush(Style.GetFill(), gp);
            Pen borderPen = GraphicsHelper.CreateDashedPen(Style.GetLine());

            if (!Style.GetFill().IsUnfilled())
            {
                // For a height of 90 the top face spans 0 to 30 below Top, so the sides run from
                // 15 to 75, which is the centre line of the base ellipse.
                Canvas.FillEllipse(brush, num, top, width, height / 3f);
                
                GraphicsPath gpBack = new GraphicsPath();
                gpBack.AddArc(num, top, width, height / 3f, 0, 180);
                gpBack.AddLine(num, top + height / 6f, num, top + (height / 6f) * 5);
                // A sweep of -180 starting at 180 runs from the left end through the lowest point
                // to the right end, following the path's direction up from the left side.
                gpBack.AddArc(num, top + (height / 3f) * 2, width, height / 3f, 180, -180);
                gpBack.AddLine(num + width, top + (height / 6f) * 5, num + width, top + height / 6f);
                gpBack.CloseFigure();

                Canvas.FillPath(brush, gpBack);
            }
            if (!Style.GetLine().IsNone())
            {
                Canvas.DrawEllipse(borderPen, num, top, width, height / 3f);
                Canvas.DrawArc(borderPen, num, top, width, height / 3f, 0, 180);
                Canvas.DrawLine(borderPen, num, (top + height / 6f), num, top + (height / 6f) * 5);
                Canvas.DrawArc(borderPen, num, top + (height / 3f) * 2, width, height / 3f, 180, -180);
                Canvas.DrawLine(borderPen, num + width, (top + (height / 6f) * 5), num + width, (top + height / 6f));
            }
            base.DrawLabel();
            Canvas.SetSmoothingMode(mode);
        }
    }
}
