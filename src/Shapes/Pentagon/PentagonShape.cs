/*
 * Builds a five-point outline inside the rectangle whose orientation follows FlipMode: 1 or 4 puts
 * a single vertex at top centre, while 2 or 3 puts it at bottom centre with the other points
 * mirrored vertically. Points are placed relative to oftx and ofty using fixed fractions of width
 * and height, then joined in order into one closed figure.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;
using Styling4;
using EngineCore;

namespace Shapes.Pentagon
{
    internal class PentagonShape : ShapeBase
    {
        internal PentagonShape(RenderContext canvas, float w, float h, ShapeStyle style) : base(canvas, w, h, style)
        {
        }

        internal override GraphicsPath CreatePath(RectangleF rect)
        {
            GraphicsPath path = new GraphicsPath();
            PointF[] ps = new PointF[5];
            switch (RenderContext.FlipMode)
            {
                case 2:
                case 3:
                    // For a 100 x 100 rectangle this gives (19,0), (81,0), (100,62), (50,100) and
                    // (0,62).
                    ps[0] = new PointF(this.oftx + rect.Width / 2 * 0.38f, this.ofty);
                    ps[1] = new PointF(rect.Width / 2 + rect.Width / 2 * 0.62f + this.oftx, this.ofty);
                    ps[2] = new PointF(rect.Width + this.oftx, rect.Height / 2 + rect.Height / 2 * 0.24f + this.ofty);
                    ps[3] = new PointF(rect.Width / 2 + this.oftx, this.ofty + rect.Height);
                    ps[4] = new PointF(this.oftx, rect.Height / 2 + rect.Height / 2 * 0.24f + this.ofty);
                    break;
                case 1:
                case 4:
                    // For a 100 x 100 rectangle this gives (50,0), (100,38), (81,100), (19,100)
                    // and (0,38).
                    ps[0] = new PointF(rect.Width / 2 + this.oftx, this.ofty);
                    ps[1] = new PointF(rect.Width + this.oftx, rect.Height / 2 - rect.Height / 2 * 0.24f + this.ofty);
                    ps[2] = new PointF(rect.Width / 2 + rect.Width / 2 * 0.62f + this.oftx, rect.Height + this.ofty);
                    ps[3] = new PointF(rect.Width / 2 - rect.Width / 2 * 0.62f + this.oftx, rect.Height + this.ofty);
                    ps[4] = new PointF(this.oftx, rect.Height / 2 - rect.Height / 2 * 0.24f + this.ofty);
                    break;
            }

            path.AddLine(ps[0], ps[1]);
            path.AddLine(ps[1], ps[2]);
            path.AddLine(ps[2], ps[3]);
            path.AddLine(ps[3], ps[4]);
            path.AddLine(ps[4], ps[0]);
            path.CloseFigure();
            return path;
        }
    }
}
