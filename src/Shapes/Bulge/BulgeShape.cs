/*
 * Builds a closed path with one half-elliptical end and one pointed end, joined by straight top
 * and bottom edges. Style.PresetType picks which end is rounded, and every point is a third or a
 * sixth of the rectangle, measured from its top-left corner.
 */
using RenderTargets;
using Styling4;
using System.Drawing.Drawing2D;
using System.Drawing;
using ShapeKind;
using EngineCore;

namespace Shapes.Bulge
{
    class BulgeShape : ShapeBase
    {
        internal BulgeShape(RenderContext context, float width, float height, ShapeStyle style) : base(context, width, height, style)
        {
        }

        internal override GraphicsPath CreatePath(RectangleF rectangleF)
        {
            float left = rectangleF.X;
            float top = rectangleF.Y;
            float width = rectangleF.Width;
            float height = rectangleF.Height;

            var gp = new GraphicsPath();
            // Left and Right round the right end, and Both and LeftOrRight round the left end; any
            // other value adds no segments.
            switch (Style.PresetType)
            {
                case AlignmentType.Left:
                case AlignmentType.Right:
                    // For a width of 60 the arc box spans x 40 to 60, so the arc runs clockwise
                    // from (50, top) to (50, bottom), which is where the bottom edge begins.
                    gp.AddArc(left + (width / 3f) * 2, top, width / 3f, height, 270, 180);
                    gp.AddLine(left + (width / 6f) * 5, top + height, left + width / 6f, top + height);
                    gp.AddLine(left + width / 6f, top + height, left, top + height / 2f);
                    gp.AddLine(left, top + height / 2f, left + width / 6f, top);
                    gp.AddLine(left + width / 6f, top, left + (width / 6f) * 5, top);
                    break;
                case AlignmentType.Both:
                case AlignmentType.LeftOrRight:
                    // This is the mirror case: the left half of the left-third ellipse, drawn from
                    // bottom to top.
                    gp.AddArc(left, top, width / 3f, height, 90, 180);
                    gp.AddLine(left + width / 6f, top, left + (width / 6f) * 5, top);
                    gp.AddLine(left + (width / 6f) * 5, top, left + width, top + height / 2f);
                    gp.AddLine(left + width, top + height / 2f, left + (width / 6f) * 5, top + height);
                    gp.AddLine(left + (width / 6f) * 5, top + height, left + width / 6f, top + height);
                    break;
            }

            gp.CloseFigure();
            return gp;
        }
    }
}
