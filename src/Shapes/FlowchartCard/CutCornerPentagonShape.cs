/*
 * Outlines a rectangle with one corner cut off, as a single five-point polygon.
 * ShapeContext.PresetType, from 1 to 4, picks the corner, and each cut removes 0.2 of the width
 * and 0.2 of the height there.
 */
namespace Shapes.FlowchartCard
{
    using RenderTargets;
    using EngineCore;
    using Styling4;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    internal class CutCornerPentagonShape : ShapeBase
    {
        /// <summary>
        /// Passes its arguments straight to ShapeBase; all the geometry is decided in
        /// CreateOutline.
        /// </summary>
        internal CutCornerPentagonShape(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
        }

        internal override GraphicsPath CreateOutline(RectangleF rect)
        {
            float x = rect.X;
            float y = rect.Y;
            float width = rect.Width;
            float height = rect.Height;
            PointF[] points = new PointF[5];
            // 1 cuts the top-left corner, 2 bottom-left, 3 bottom-right and 4 top-right, with the
            // points running clockwise. For a 100 x 50 rect at the origin, preset 1 gives (20,0),
            // (100,0), (100,50), (0,50), (0,10). Any other value leaves all five points at (0,0).
            switch (ShapeContext.PresetType)
            {
                case 1:
                    points[0] = new PointF(x + (0.2f * width), y);
                    points[1] = new PointF(x + width, y);
                    points[2] = new PointF(x + width, y + height);
                    points[3] = new PointF(x, y + height);
                    points[4] = new PointF(x, y + (0.2f * height));
                    break;

                case 2:
                    points[0] = new PointF(x, y);
                    points[1] = new PointF(x + width, y);
                    points[2] = new PointF(x + width, y + height);
                    points[3] = new PointF(x + (0.2f * width), y + height);
                    points[4] = new PointF(x, y + (0.8f * height));
                    break;

                case 3:
                    points[0] = new PointF(x, y);
                    points[1] = new PointF(x + width, y);
                    points[2] = new PointF(x + width, y + (0.8f * height));
                    points[3] = new PointF(x + (0.8f * width), y + height);
                    points[4] = new PointF(x, y + height);
                    break;

                case 4:
                    points[0] = new PointF(x, y);
                    points[1] = new PointF(x + (0.8f * width), y);
                    points[2] = new PointF(x + width, y + (0.2f * height));
                    points[3] = new PointF(x + width, y + height);
                    points[4] = new PointF(x, y + height);
                    break;
            }
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(points);
            return path;
        }
    }
}
