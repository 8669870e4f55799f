using RenderTargets;
using Styling4;
using System.Drawing.Drawing2D;
using System.Drawing;
using ShapeKind;
using EngineCore;

namespace Shapes.UpDownTriangle
{
    /// <summary>
    /// Isosceles triangle that points up or down depending on the orientation.
    /// </summary>
    class TriangleShape : ShapeBase
    {
        internal TriangleShape(RenderContext context, float width, float height, ShapeStyle style) : base(context, width, height, style)
        {
        }

        internal override GraphicsPath CreatePath(RectangleF rectangleF)
        {
            var gp = new GraphicsPath();

            PointF[] shape = new PointF[3];
            // This holds the horizontal centre, half the width, for the apex, even though it is
            // named top.
            var top = rectangleF.Width / 2;

            switch (Style.PresetType)
            {
                case AlignmentType.Left:
                case AlignmentType.LeftOrRight:
                    // Apex at top centre with the base along the bottom; uses the stored origin
                    // offsets.
                    shape[0] = new PointF(top + Left, 0 + Top);
                    shape[1] = new PointF(rectangleF.Width + Left, rectangleF.Height + Top);
                    shape[2] = new PointF(0 + Left, rectangleF.Height + Top);
                    break;
                case AlignmentType.Right:
                case AlignmentType.Both:
                    // Base along the top with the apex at bottom centre.
                    shape[0] = new PointF(0 + Left, 0 + Top);
                    shape[1] = new PointF(rectangleF.Width + Left, 0 + Top);
                    shape[2] = new PointF(top + Left, rectangleF.Height + Top);
                    break;
            }

            gp.AddLine(shape[0], shape[1]);
            gp.AddLine(shape[1], shape[2]);
            gp.AddLine(shape[2], shape[0]);

            gp.CloseFigure();
            return gp;
        }
    }
}
