/*
 * Builds the closed seven-sided outline that this shape fills and strokes, from fixed fractions of
 * the bounds width and height measured from Left and Top. PresetType sets the orientation. Presets
 * 1 and 4 put a single vertex at top centre with a flat bottom edge. Presets 2 and 3 put a flat
 * edge along the top and the single vertex at bottom centre.
 */
using EngineCore;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Shapes.Badges
{
    internal class HeptagonShape : ShapeBase
    {
        internal HeptagonShape(RenderTargets.RenderContext a, float b, float c, Styling4.ShapeStyle e) : base(a, b, c, e)
        {
        }

        internal override GraphicsPath CreatePath(RectangleF a)
        {
            GraphicsPath path;
            float num;
            float num2;
            float width;
            float height;
            PointF[] points;
            path = new GraphicsPath();
            // The origin comes from the shape's Left and Top, not from a.X and a.Y; only the size
            // is taken from the rectangle.
            num = Left;
            num2 = Top;
            width = a.Width;
            height = a.Height;
            points = new PointF[7];
            // A PresetType outside 1 to 4 assigns no point, so all seven stay at (0,0).
            switch (ShapeContext.PresetType)
            {
                case 1:
                    points[0] = new PointF(num + (0.5f * width), num2);
                    break;
                case 2:
                case 3:
                    points[0] = new PointF(num + (0.28f * width), num2);
                    points[1] = new PointF(num + (0.72f * width), num2);
                    points[2] = new PointF(num + width, num2 + (0.36f * height));
                    points[3] = new PointF(num + (0.9f * width), num2 + (0.8f * height));
                    points[4] = new PointF(num + (0.5f * width), num2 + height);
                    points[5] = new PointF(num + (0.1f * width), num2 + (0.8f * height));
                    points[6] = new PointF(num, num2 + (0.36f * height));
                    break;
                case 4:
                    points[0] = new PointF(num + (0.5f * width), num2);
                    break;
            }
            // Presets 1 and 4 set only the apex in the switch and share the other six vertices
            // here. With width 100 and height 50 at Left 0, Top 0 they give (50,0), (90,10),
            // (100,32), (72,50), (28,50), (0,32) and (10,10).
            if (ShapeContext.PresetType == 1 || ShapeContext.PresetType == 4)
            {
                points[1] = new PointF(num + (0.9f * width), num2 + (0.2f * height));
                points[2] = new PointF(num + width, num2 + (0.64f * height));
                points[3] = new PointF(num + (0.72f * width), num2 + height);
                points[4] = new PointF(num + (0.28f * width), num2 + height);
                points[5] = new PointF(num, num2 + (0.64f * height));
                points[6] = new PointF(num + (0.1f * width), num2 + (0.2f * height));
            }
            path.AddLine(points[0], points[1]);
            path.AddLine(points[1], points[2]);
            path.AddLine(points[2], points[3]);
            path.AddLine(points[3], points[4]);
            path.AddLine(points[4], points[5]);
            path.AddLine(points[5], points[6]);
            path.AddLine(points[6], points[0]);
            path.CloseFigure();
            return path;
        }
    }
}
