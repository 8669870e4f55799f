/*
 * Builds a five-point outline from the bounds. The render context's preset type chooses between a
 * point at the top centre and a point at the bottom centre. A new GraphicsPath is returned on each
 * call.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;

namespace PentagonShapes {
    internal class PentagonShape : ShapeBase {
        internal PentagonShape(RenderTargets.RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style) {
        }

        internal override GraphicsPath BuildOutline(RectangleF bounds) {
            float x = bounds.X;
            float y = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;
            PointF[] points = new PointF[5];
            switch (RenderContext.PresetType) {

                // Presets 2 and 3 put the apex at the top centre, with the sides starting at 20%
                // of the height. For bounds (0, 0, 100, 50) the points are (0, 10), (50, 0), (100,
                // 10), (100, 50), (0, 50).
                case 2:
                case 3:
                points[0] = new PointF(x, y + bounds.Height * 0.2f);
                points[1] = new PointF(x + width * 0.5f, y);
                points[2] = new PointF(x + width, y + 0.2f * height);
                points[3] = new PointF(x + width, y + height);
                points[4] = new PointF(x, y + height);
                break;

                // Presets 1 and 4 have a flat top, sides down to 80% of the height, and a point at
                // the bottom centre.
                case 1:
                case 4:
                points[0] = new PointF(x, y);
                points[1] = new PointF(x + width, y);
                points[2] = new PointF(x + width, y + 0.8f * height);
                points[3] = new PointF(x + 0.5f * width, y + height);
                points[4] = new PointF(x, y + 0.8f * height);
                break;

                default:
                break;
            }

            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(points);
            return path;
        }
    }
}
