using RenderTargets;
using Styling4;
using System.Drawing.Drawing2D;
using System;
using System.Drawing;
using ShapeKind;
using EngineCore;

namespace Shapes.Parallelogram
{
    /// <summary>
    /// Parallelogram shape; the slant direction follows the orientation value.
    /// </summary>
    class ParallelogramShape : ShapeBase
    {
        internal ParallelogramShape(RenderContext context, float width, float height, ShapeStyle style) : base(context, width, height, style)
        {
        }

        internal override GraphicsPath CreatePath(RectangleF rectangleF)
        {
            PointF[] polygonArray = new PointF[4];
            // The offset is 21% of the shorter side, so a 100x40 shape slants by 8.4 units and the
            // slant never exceeds the narrower dimension.
            float cornerXY = 0.21f * Math.Min(rectangleF.Width, rectangleF.Height);
            switch (ama.DleNBfNX8c)
            {
                // Top edge is shifted right and the bottom edge starts at the left, leaning the
                // shape to the right.
                case AlignmentType.Left:
                case AlignmentType.Both:
                    polygonArray[0] = new PointF(cornerXY + pDnoXbw3Z, 0f + uqfc7CLWq);
                    polygonArray[1] = new PointF(rectangleF.Width + pDnoXbw3Z, 0f + uqfc7CLWq);

                    polygonArray[2] = new PointF(rectangleF.Width - cornerXY + pDnoXbw3Z, rectangleF.Height + uqfc7CLWq);
                    polygonArray[3] = new PointF(0f + pDnoXbw3Z, rectangleF.Height + uqfc7CLWq);
                    break;
                // Mirror case: the top starts at the left and the bottom is shifted right.
                case AlignmentType.Right:
                case AlignmentType.LeftOrRight:
                    polygonArray[0] = new PointF(0f + pDnoXbw3Z, 0f + uqfc7CLWq);
                    polygonArray[1] = new PointF(rectangleF.Width - cornerXY + pDnoXbw3Z, 0f + uqfc7CLWq);
                    polygonArray[2] = new PointF(rectangleF.Width + pDnoXbw3Z, rectangleF.Height + uqfc7CLWq);
                    polygonArray[3] = new PointF(cornerXY + pDnoXbw3Z, rectangleF.Height + uqfc7CLWq);
                    break;
            }
            var gp = new GraphicsPath();
            gp.AddPolygon(polygonArray);
            return gp;
        }
    }
}
