/*
 * Returns a downward-pointing triangle that spans the top edge of the bounds, with its tip at the
 * bottom centre.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;

namespace TriangleShapes {
    internal class TriangleShape : ShapeBase {
        internal TriangleShape(RenderTargets.RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style) {
        }

        internal override GraphicsPath BuildOutline(RectangleF bounds) {
            float x = bounds.X;
            float y = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;
            PointF[] points = new PointF[3];
            points[0] = new PointF(x, y);
            points[1] = new PointF(x + width, y);
            // For bounds (0, 0, 60, 30), the tip is at (30, 30).
            points[2] = new PointF(x + width / 2f, y + height);
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(points);
            return path;
        }
    }
}
