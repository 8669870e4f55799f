using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;

namespace ManualOperationShapes {
    /// <summary>
    /// Four-point trapezoid whose narrow side is inset by a fifth of the width at each end.
    /// </summary>
    internal class TrapezoidShape : ShapeBase {
        internal TrapezoidShape(RenderTargets.RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style) {
        }

        internal override GraphicsPath BuildOutline(RectangleF bounds) {
            float x = bounds.X;
            float y = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;
            PointF[] points = new PointF[4];
            // Directions 1 and 4 share the narrow bottom; 2 and 3 share the narrow top. Any other
            // value yields an empty outline at the origin.
            switch (RenderContext.PresetType) {

                case 1:
                case 4:
                points[0] = new PointF(x, y);
                points[1] = new PointF(x + width, y);
                // Bottom spans 0.2 to 0.8 of the width; for width 100 that is x+20 to x+80.
                points[2] = new PointF(x + 0.8f * width, y + height);
                points[3] = new PointF(x + 0.2f * width, y + height);
                break;

                case 2:
                case 3:
                points[0] = new PointF(x + bounds.Width * 0.2f, y);
                points[1] = new PointF(x + width * 0.8f, y);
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
