using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;
using Styling4;
using EngineCore;

namespace Shapes.RightTriangle
{
    /// <summary>
    /// Right triangle; the flip mode chooses which corner of the box holds the right angle.
    /// </summary>
    internal class TriangleShape : ShapeBase
    {
        internal TriangleShape(RenderContext canvas, float w, float h, ShapeStyle style) : base(canvas, w, h, style)
        {
        }

        internal override GraphicsPath CreatePath(RectangleF rect)
        {
            GraphicsPath path = new GraphicsPath();
            PointF[] ps = new PointF[3];
            switch (RenderContext.FlipMode)
            {
                // Mode 1 puts the right angle bottom-left, mode 2 top-left, mode 3 top-right and
                // mode 4 bottom-right.
                case 1:
                    ps[0] = new PointF(this.oftx, this.ofty);
                    ps[1] = new PointF(rect.Width + this.oftx, rect.Height + this.ofty);
                    ps[2] = new PointF(this.oftx, rect.Height + this.ofty);
                    break;
                case 2:
                    ps[0] = new PointF(this.oftx, this.ofty);
                    ps[1] = new PointF(rect.Width + this.oftx, this.ofty);
                    ps[2] = new PointF(this.oftx, rect.Height + this.ofty);
                    break;
                case 3:
                    ps[0] = new PointF(this.oftx, this.ofty);
                    ps[1] = new PointF(rect.Width + this.oftx, this.ofty);
                    ps[2] = new PointF(rect.Width + this.oftx, rect.Height + this.ofty);
                    break;
                case 4:
                    ps[0] = new PointF(rect.Width + this.oftx, this.ofty);
                    ps[1] = new PointF(rect.Width + this.oftx, rect.Height + this.ofty);
                    ps[2] = new PointF(this.oftx, rect.Height + this.ofty);
                    break;
            }

            // Any other flip mode leaves all three points at the origin, giving an empty triangle.
            path.AddLine(ps[0], ps[1]);
            path.AddLine(ps[1], ps[2]);
            path.AddLine(ps[2], ps[0]);
            path.CloseFigure();
            return path;
        }
    }
}
