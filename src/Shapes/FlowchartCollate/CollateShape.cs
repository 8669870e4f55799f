/*
 * Builds a four-point polygon from the rectangle's corners whose edges cross, forming two
 * triangles that meet at the centre like an hourglass.
 */
using RenderTargets;
using Styling4;
using System.Drawing.Drawing2D;
using System.Drawing;
using EngineCore;

namespace Shapes.FlowchartCollate
{
    class CollateShape : ShapeBase
    {
        internal CollateShape(RenderContext context, float width, float height, ShapeStyle style) : base(context, width, height, style)
        {
        }

        internal override GraphicsPath CreatePath(RectangleF rectangleF)
        {
            float left = rectangleF.X;
            float top = rectangleF.Y;
            float width = rectangleF.Width;
            float height = rectangleF.Height;
            PointF[] polygonArray = new PointF[4];
            polygonArray[0] = new PointF(left, top);
            polygonArray[1] = new PointF(left + width, top);
            // Indices 2 and 3 hold the bottom corners in crossed order, so the edges run top-left,
            // top-right, bottom-left, bottom-right; corner order would give a plain rectangle.
            polygonArray[3] = new PointF(left + width, top + height);
            polygonArray[2] = new PointF(left, top + height);

            var gp = new GraphicsPath();
            gp.AddPolygon(polygonArray);
            return gp;
        }
    }
}
