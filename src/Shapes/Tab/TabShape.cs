/*
 * Builds a closed path with a rectangle on one side and a half ellipse on the other. The arc uses
 * the whole rectangle as its ellipse bounds, so the curved side runs from the horizontal centre
 * out to the far edge. Style.PresetType chooses which side is curved.
 */
using RenderTargets;
using Styling4;
using System.Drawing.Drawing2D;
using System.Drawing;
using ShapeKind;
using EngineCore;

namespace Shapes.Tab
{
    class TabShape : ShapeBase
    {
        internal TabShape(RenderContext context, float width, float height, ShapeStyle style) : base(context, width, height, style)
        {
        }

        internal override GraphicsPath CreatePath(RectangleF rectangleF)
        {
            float left = rectangleF.X;
            float top = rectangleF.Y;
            float width = rectangleF.Width;
            float height = rectangleF.Height;

            var gp = new GraphicsPath();

            switch (Style.PresetType)
            {
                case AlignmentType.Left:
                case AlignmentType.Right:
                    gp.AddLine(left, top, left + 0.5f * width, top);
                    // Sweeps clockwise from (centre, top) through (right edge, mid height) to
                    // (centre, bottom).
                    gp.AddArc(left, top, width, height, 270, 180);
                    gp.AddLine(left + width / 2f, top + height, left, top + height);
                    gp.AddLine(left, top + height, left, top);
                    break;
                case AlignmentType.Both:
                case AlignmentType.LeftOrRight:
                    // This is the mirror case: the left half of the ellipse, drawn from bottom
                    // centre to top centre.
                    gp.AddArc(left, top, width, height, 90, 180);
                    gp.AddLine(left + width / 2f, top, left + width, top);
                    gp.AddLine(left + width, top, left + width, top + height);
                    gp.AddLine(left + width, top + height, left + width / 2f, top + height);
                    break;
            }
            gp.CloseFigure();
            return gp;
        }
    }
}
