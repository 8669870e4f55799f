/*
 * Builds an eleven-point zigzag outline that runs between two opposite corners of the bounds, from
 * fixed fractions of the width and height measured from Left and Top. PresetType picks one of four
 * mirror images of the same outline. The points are joined in array order as one closed polygon.
 */
using EngineCore;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Shapes.Stars
{
    internal class StarShape : ShapeBase
    {
        internal StarShape(RenderTargets.RenderContext a, float b, float c, Styling4.ShapeStyle e) : base(a, b, c, e)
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
            num = Left;
            num2 = Top;
            width = a.Width;
            height = a.Height;
            // Each preset sets all eleven vertices. A PresetType outside 1 to 4 leaves them all at
            // (0,0).
            points = new PointF[11];
            switch (ShapeContext.PresetType)
            {
                // Preset 1 starts on the left edge near the top, reaches the top edge at 40% of
                // the width and ends its long stroke at the bottom-right corner (point 6). Points
                // 7 to 10 come back up the other side.
                case 1:
                    points[0] = new PointF(num, num2 + (0.18f * height));
                    points[1] = new PointF(num + (0.4f * width), num2);
                    points[2] = new PointF(num + (0.6f * width), num2 + (0.28f * height));
                    points[3] = new PointF(num + (0.51f * width), num2 + (0.32f * height));
                    points[4] = new PointF(num + (0.77f * width), num2 + (0.56f * height));
                    points[5] = new PointF(num + (0.7f * width), num2 + (0.6f * height));
                    points[6] = new PointF(num + width, num2 + height);
                    points[7] = new PointF(num + (0.47f * width), num2 + (0.7f * height));
                    points[8] = new PointF(num + (0.59f * width), num2 + (0.65f * height));
                    points[9] = new PointF(num + (0.24f * width), num2 + (0.46f * height));
                    points[10] = new PointF(num + (0.35f * width), num2 + (0.4f * height));
                    break;
                // Preset 2 is preset 1 flipped top to bottom and listed from the far corner. Its
                // point k is preset 1's point (6 - k) mod 11 with y replaced by 1 - y, so its
                // point 0 at the top-right matches preset 1's bottom-right corner.
                case 2:
                    points[0] = new PointF(num + width, num2);
                    points[1] = new PointF(num + (0.7f * width), num2 + (0.4f * height));
                    points[2] = new PointF(num + (0.77f * width), num2 + (0.44f * height));
                    points[3] = new PointF(num + (0.51f * width), num2 + (0.68f * height));
                    points[4] = new PointF(num + (0.6f * width), num2 + (0.72f * height));
                    points[5] = new PointF(num + (0.4f * width), num2 + height);
                    points[6] = new PointF(num, num2 + (0.82f * height));
                    points[7] = new PointF(num + (0.35f * width), num2 + (0.6f * height));
                    points[8] = new PointF(num + (0.24f * width), num2 + (0.54f * height));
                    points[9] = new PointF(num + (0.59f * width), num2 + (0.35f * height));
                    points[10] = new PointF(num + (0.47f * width), num2 + (0.3f * height));
                    break;
                // Preset 3 is preset 2 flipped left to right: each x fraction becomes 1 minus
                // itself, so (0.7, 0.4) turns into (0.3, 0.4).
                case 3:
                    points[0] = new PointF(num, num2);
                    points[1] = new PointF(num + (0.3f * width), num2 + (0.4f * height));
                    points[2] = new PointF(num + (0.23f * width), num2 + (0.44f * height));
                    points[3] = new PointF(num + (0.49f * width), num2 + (0.68f * height));
                    points[4] = new PointF(num + (0.4f * width), num2 + (0.72f * height));
                    points[5] = new PointF(num + (0.6f * width), num2 + height);
                    points[6] = new PointF(num + width, num2 + (0.82f * height));
                    points[7] = new PointF(num + (0.65f * width), num2 + (0.6f * height));
                    points[8] = new PointF(num + (0.76f * width), num2 + (0.54f * height));
                    points[9] = new PointF(num + (0.41f * width), num2 + (0.35f * height));
                    points[10] = new PointF(num + (0.53f * width), num2 + (0.3f * height));
                    break;
                // Preset 4 is the same left-to-right flip of preset 1. With width 100 at Left 0,
                // preset 1's point 4 at x 77 becomes x 23 here.
                case 4:
                    points[0] = new PointF(num + width, num2 + (0.18f * height));
                    points[1] = new PointF(num + (0.6f * width), num2);
                    points[2] = new PointF(num + (0.4f * width), num2 + (0.28f * height));
                    points[3] = new PointF(num + (0.49f * width), num2 + (0.32f * height));
                    points[4] = new PointF(num + (0.23f * width), num2 + (0.56f * height));
                    points[5] = new PointF(num + (0.3f * width), num2 + (0.6f * height));
                    points[6] = new PointF(num, num2 + height);
                    points[7] = new PointF(num + (0.53f * width), num2 + (0.7f * height));
                    points[8] = new PointF(num + (0.41f * width), num2 + (0.65f * height));
                    points[9] = new PointF(num + (0.76f * width), num2 + (0.46f * height));
                    points[10] = new PointF(num + (0.65f * width), num2 + (0.4f * height));
                    break;
            }
            // AddPolygon joins the points in array order and links the last back to the first, so
            // reordering the entries changes the outline.
            path.AddPolygon(points);
            path.CloseFigure();
            return path;
        }
    }
}
