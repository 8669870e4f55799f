/*
 * Draws an ellipse filling the shape's area, crossed by a horizontal and a vertical line through
 * its centre, with the base label on top. Antialiasing is switched on and the previous smoothing
 * mode is restored at the end.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using ChartGraphics;
using EngineCore;
using Styling4;

namespace EllipseShapes {
    internal class EllipseShape : ShapeBase {
        internal EllipseShape(RenderTargets.RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style) {
        }

        internal override void DrawContent() {
            SmoothingMode previousMode = Canvas.GetSmoothingMode();
            Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            Pen pen = GraphicsHelper.CreateDashedPen(RenderContext.GetLine());
            RectangleF area = new RectangleF(Left, Top, RenderContext.GetWidth(), RenderContext.GetHeight());
            // The brush is created from the ellipse path only when a fill is needed.
            if (!RenderContext.GetFill().IsUnfilled()) {
                GraphicsPath path = new GraphicsPath();
                path.AddEllipse(area);
                Brush brush = GraphicsHelper.CreatePathBrush(RenderContext.GetFill(), path);
                Canvas.FillEllipse(brush, area);
            }

            // The cross lines join opposite points on the ellipse. For area (0, 0, 40, 20) they
            // run (0, 10) to (40, 10) and (20, 0) to (20, 20).
            if (!RenderContext.GetLine().IsNone()) {
                float centerX = area.X + area.Width / 2f;
                float centerY = area.Y + area.Height / 2f;
                PointF[] points = new PointF[4];
                points[0] = new PointF(area.X, centerY);
                points[1] = new PointF(centerX, area.Y);
                points[2] = new PointF(area.Right, centerY);
                points[3] = new PointF(centerX, area.Bottom);
                Canvas.DrawEllipse(pen, area);
                Canvas.DrawLine(pen, points[0], points[2]);
                Canvas.DrawLine(pen, points[1], points[3]);
            }

            // The label is drawn while antialiasing is still on.
            base.DrawLabel();
            Canvas.SetSmoothingMode(previousMode);
        }
    }
}
