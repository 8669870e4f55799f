/*
 * Draws a cylinder lying on its side directly onto Canvas. The right third holds the full end
 * face, the left third shows only its outer half, and straight edges join them a sixth in from
 * each side. Fill runs before the outline so the border sits on top, and the label is drawn before
 * the saved smoothing mode is restored.
 */
using RenderTargets;
using Styling4;
using System.Drawing.Drawing2D;
using ChartGraphics;
using System.Drawing;
using EngineCore;

namespace Shapes.HorizontalCylinder
{
    class HorizontalCylinderShape : ShapeBase
    {
        internal HorizontalCylinderShape(RenderContext context, float width, float height, ShapeStyle style) : base(context, width, height, style)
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
                // The visible end face is filled as a whole ellipse; for a width of 90 it covers x
                // 60 to 90, with its centre at 75.
                Canvas.FillEllipse(brush, num + 2f * width / 3f, top, width / 3f, height);
                
                GraphicsPath gpBack = new GraphicsPath();
                gpBack.AddArc(num + 2f * width / 3f, top, width / 3f, height, 90f, 180f);
                // This line starts at the bottom while the arc before it ended at the top, so the
                // path adds a vertical segment through the cap centre to join them.
                gpBack.AddLine(num + 5f * width / 6f, top + height, num + width / 6f, top + height);
                gpBack.AddArc(num, top, width / 3f, height, 90f, 180f);
                gpBack.AddLine(num + width / 6f, top, num + 5f * width / 6f, top);
                gpBack.CloseFigure();

                Canvas.FillPath(brush, gpBack);
            }
            if (!Style.GetLine().IsNone())
            {
                Canvas.DrawEllipse(borderPen, num + 2f * width / 3f, top, width / 3f, height);
                Canvas.DrawArc(borderPen, num + 2f * width / 3f, top, width / 3f, height, 90f, 180f);
                Canvas.DrawLine(borderPen, num + 5f * width / 6f, top + height, num + width / 6f, top + height);
                Canvas.DrawArc(borderPen, num, top, width / 3f, height, 90f, 180f);
                Canvas.DrawLine(borderPen, num + width / 6f, top, num + 5f * width / 6f, top);
            }
            base.DrawLabel();
            Canvas.SetSmoothingMode(mode);
        }
    }
}
