using RenderTargets;
using Styling4;
using System.Drawing.Drawing2D;
using ChartGraphics;
using System.Drawing;
using EngineCore;

namespace Shapes.VerticalCylinder
{
    /// <summary>
    /// Upright cylinder: a top ellipse over a body with a rounded bottom.
    /// </summary>
    class VerticalCylinderShape : ShapeBase
    {
        internal VerticalCylinderShape(RenderContext context, float width, float height, ShapeStyle style) : base(context, width, height, style)
        {
        }

        internal override void DrawBody()
        {
            float num = pDnoXbw3Z;
            float top = uqfc7CLWq;
            float width = ama.method_7().Width;
            float height = ama.method_7().Height;

            var rect = new RectangleF(num, top, width, height);
            SmoothingMode mode = aly.GetSmoothingMode();
            aly.SetSmoothingMode(SmoothingMode.AntiAlias);
            GraphicsPath gp = new GraphicsPath();
            gp.AddRectangle(rect);
            Brush brush = GraphicsHelper.CreatePathBrush(ama.alj(), gp);
            Pen borderPen = GraphicsHelper.CreateDashedPen(ama.VyWqTodJk());

            if (!ama.alj().IsUnfilled())
            {
                // The top ellipse covers the first third of the height.
                aly.FillEllipse(brush, num, top, width, height / 3f);
                
                GraphicsPath gpBack = new GraphicsPath();
                // The body starts at the lower half of the top ellipse and ends with the lower
                // half of the bottom ellipse.
                gpBack.AddArc(num, top, width, height / 3f, 0, 180);
                gpBack.AddLine(num, top + height / 6f, num, top + (height / 6f) * 5);
                // The negative sweep turns the bottom arc from 180 back to 0, so the path stays
                // continuous for CloseFigure.
                gpBack.AddArc(num, top + (height / 3f) * 2, width, height / 3f, 180, -180);
                gpBack.AddLine(num + width, top + (height / 6f) * 5, num + width, top + height / 6f);
                gpBack.CloseFigure();

                aly.FillPath(brush, gpBack);
            }
            if (!ama.VyWqTodJk().IsNone())
            {
                // The border repeats the fill outline so the full top ellipse and the body edges
                // are outlined.
                aly.DrawEllipse(borderPen, num, top, width, height / 3f);
                aly.DrawArc(borderPen, num, top, width, height / 3f, 0, 180);
                aly.DrawLine(borderPen, num, (top + height / 6f), num, top + (height / 6f) * 5);
                aly.DrawArc(borderPen, num, top + (height / 3f) * 2, width, height / 3f, 180, -180);
                aly.DrawLine(borderPen, num + width, (top + (height / 6f) * 5), num + width, (top + height / 6f));
            }
            base.DrawLabel();
            aly.SetSmoothingMode(mode);
        }
    }
}
