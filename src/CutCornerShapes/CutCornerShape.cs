/*
 * Builds a four-sided outline in which one corner is shifted along a vertical side, choosing that
 * corner from the render context's preset type. A new GraphicsPath is returned on each call.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;

namespace CutCornerShapes {
    internal class CutCornerShape : ShapeBase {
        internal CutCornerShape(RenderTargets.RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style) {
        }

        /// <summary>
        /// Points run clockwise from the left end of the top edge. Each preset moves one corner by
        /// 20% of the height and leaves the other three at the corners of the bounds.
        /// </summary>
        internal override GraphicsPath BuildOutline(RectangleF bounds) {
            float x = bounds.X;
            float y = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;
            PointF[] points = new PointF[4];
            switch (RenderContext.PresetType) {

                // Preset 1 drops the top-left corner. For bounds (0, 0, 100, 50) this gives (0,
                // 10), (100, 0), (100, 50), (0, 50).
                case 1:
                points[0] = new PointF(x, y + 0.2f * height);
                points[1] = new PointF(x + width, y);
                points[2] = new PointF(x + width, y + height);
                points[3] = new PointF(x, y + height);
                break;

                // Preset 2 raises the bottom-left corner to 80% of the height.
                case 2:
                points[0] = new PointF(x, y);
                points[1] = new PointF(x + width, y);
                points[2] = new PointF(x + width, y + height);
                points[3] = new PointF(x, y + 0.8f * height);
                break;

                // Preset 3 raises the bottom-right corner to 80% of the height.
                case 3:
                points[0] = new PointF(x, y);
                points[1] = new PointF(x + width, y);
                points[2] = new PointF(x + width, y + 0.8f * height);
                points[3] = new PointF(x, y + height);
                break;

                // Preset 4 drops the top-right corner by 20% of the height.
                case 4:
                points[0] = new PointF(x, y);
                points[1] = new PointF(x + width, y + 0.2f * bounds.Height);
                points[2] = new PointF(x + width, y + height);
                points[3] = new PointF(x, y + height);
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
