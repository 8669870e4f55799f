/*
 * Outlines a bow-tie figure filling rect: one four-point polygon whose two slanted edges cross at
 * the centre.
 */
namespace Shapes.Hourglass
{
    using RenderTargets;
    using EngineCore;
    using Styling4;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    internal class HourglassShape : ShapeBase
    {
        internal HourglassShape(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
        }

        internal override GraphicsPath CreateOutline(RectangleF rect)
        {
            float x = rect.X;
            float y = rect.Y;
            float width = rect.Width;
            float height = rect.Height;
            PointF[] points = new PointF[4];
            points[0] = new PointF(x, y);
            points[1] = new PointF(x + width, y);
            points[3] = new PointF(x + width, y + height);
            // Index 2 is bottom-left and index 3 is bottom-right, so the polygon runs top-left,
            // top-right, bottom-left, bottom-right, and the two diagonal edges cross.
            points[2] = new PointF(x, y + height);
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(points);
            return path;
        }
    }
}
