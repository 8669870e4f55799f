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
            switch (Style.PresetType)
            {
                // Top edge is shifted right and the bottom edge starts at the left, leaning the
                // shape to the right.
                case AlignmentType.Left:
                case AlignmentType.Both:
                    polygonArray[0] = new PointF(cornerXY + Left, 0f + Top);
                    polygonArray[1] = new PointF(rectangleF.Width + Left, 0f + Top);

                    polygonArray[2] = new PointF(rectangleF.Width - cornerXY + Left, rectangleF.Height + Top);
                    polygonArray[3] = new PointF(0f + Left, rectangleF.Height + Top);
                    break;
                // Mirror case: the top starts at the left and the bottom is shifted right.
                case AlignmentType.Right:
                case AlignmentType.LeftOrRight:
                    polygonArray[0] = new PointF(0f + Left, 0f + Top);
                    polygonArray[1] = new PointF(rectangleF.Width - cornerXY + Left, 0f + Top);
                    polygonArray[2] = new PointF(rectangleF.Width + Left, rectangleF.Height + Top);
                    polygonArray[3] = new PointF(cornerXY + Left, rectangleF.Height + Top);
                    break;
            }
            var gp = new GraphicsPath();
            gp.AddPolygon(polygonArray);
            return gp;
        }
    }
}
