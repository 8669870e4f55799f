/*
 * Defines a second starburst shape with its own label layout. CreatePath scales a fixed 28-point
 * jagged outline into the given rectangle as one closed polygon. Draw takes the shape bounds from
 * ShapeContext and places the label in a box at fixed proportions of them. It shrinks the box for
 * the border, pads it toward the chosen horizontal alignment and shifts it by the text offset. It
 * then passes everything to AnnotationRenderer.DrawLabel on GraphicsCanvas.
 */
namespace Shapes.Explosion2
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using RenderTargets;
    using Shapes.Explosion1;
    using Angles;
    using EngineCore;
    using Styling4;
    using Annotations.Rendering;

    internal class Explosion2Shape : ShapeBase
    {
        internal Explosion2Shape(RenderContext context, float x, float y, ShapeStyle style)
            : base(context, x, y, style)
        {
        }

        /// <summary>
        /// The fractions again span the full 0 to 1 range (P27 at x 0, P11 at x 1, P7 at y 0, P23
        /// at y 1), so the outline fills bounds exactly. For example, bounds (0, 0, 100, 50) put P1
        /// at (5.57, 19.16).
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF bounds)
        {
            float left = bounds.X;
            float top = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;
            PointF[] points = new PointF[28];

            points[0] = new PointF(left + 0.0557f * width, top + 0.3832f * height);  // P1
            points[1] = new PointF(left + 0.2516f * width, top + 0.3641f * height);  // P2
            points[2] = new PointF(left + 0.2103f * width, top + 0.1712f * height);  // P3
            points[3] = new PointF(left + 0.3979f * width, top + 0.2962f * height);  // P4
            points[4] = new PointF(left + 0.4516f * width, top + 0.0898f * height);  // P5
            points[5] = new PointF(left + 0.532f * width, top + 0.2038f * height);  // P6
            points[6] = new PointF(left + 0.6866f * width, top + 0f * height);       // P7
            points[7] = new PointF(left + 0.6742f * width, top + 0.269f * height);  // P8
            points[8] = new PointF(left + 0.8351f * width, top + 0.1495f * height);  // P9
            points[9] = new PointF(left + 0.7588f * width, top + 0.3044f * height);  // P10
            points[10] = new PointF(left + 1f * width, top + 0.3098f * height);       // P11
            points[11] = new PointF(left + 0.7876f * width, top + 0.4375f * height);  // P12
            points[12] = new PointF(left + 0.8474f * width, top + 0.5245f * height);  // P13
            points[13] = new PointF(left + 0.7588f * width, top + 0.5734f * height);  // P14
            points[14] = new PointF(left + 0.8742f * width, top + 0.7228f * height);  // P15
            points[15] = new PointF(left + 0.6784f * width, top + 0.6658f * height);  // P16
            points[16] = new PointF(left + 0.6928f * width, top + 0.8043f * height);  // P17
            points[17] = new PointF(left + 0.5649f * width, top + 0.7391f * height);  // P18
            points[18] = new PointF(left + 0.5402f * width, top + 0.875f * height);   // P19
            points[19] = new PointF(left + 0.4598f * width, top + 0.8043f * height);  // P20
            points[20] = new PointF(left + 0.4062f * width, top + 0.913f * height);   // P21
            points[21] = new PointF(left + 0.3505f * width, top + 0.8397f * height);  // P22
            points[22] = new PointF(left + 0.2287f * width, top + 1f * height);       // P23
            points[23] = new PointF(left + 0.2247f * width, top + 0.8451f * height);  // P24
            points[24] = new PointF(left + 0.0619f * width, top + 0.8261f * height);  // P25
            points[25] = new PointF(left + 0.1567f * width, top + 0.712f * height);  // P26
            points[26] = new PointF(left + 0f * width, top + 0.5978f * height);       // P27
            points[27] = new PointF(left + 0.1835f * width, top + 0.538f * height);  // P28

            // AddPolygon closes the outline from P28 back to P1, so the array does not repeat the
            // first point at the end.
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(points);
            return path;
        }

        internal override void Draw()
        {
            // The label box starts 28% in from the left and 36% down, and is 37% of the width and
            // 40% of the height. For example, bounds (0, 0, 200, 100) give the box (56, 36, 74,
            // 40).
            RectangleF labelBounds = new RectangleF(ShapeContext.GetBounds().X + ShapeContext.GetBounds().Width * 0.28f,
                ShapeContext.GetBounds().Y + ShapeContext.GetBounds().Height * 0.36f,
                ShapeContext.GetBounds().Width * 0.37f,
                ShapeContext.GetBounds().Height * 0.4f);

            // A negative Inflate shrinks each side by half the border width, so the box loses the
            // full width on each axis. A 4-wide border turns (56, 36, 74, 40) into (58, 38, 70,
            // 36), which keeps the text off the stroke.
            if (!ShapeContext.GetBorder().IsNone())
            {
                labelBounds.Inflate(-ShapeContext.GetBorder().GetWidth() / 2f, -ShapeContext.GetBorder().GetWidth() / 2f);
            }

            // The padding is derived from the label font through AnnotationRenderer and is used
            // only by the alignment branches below.
            float padding = AnnotationRenderer.GetFontQuarterSize(ShapeContext.GetFont());

            // For left alignment, the whole box moves right by the padding and keeps its width.
            // For right alignment, the box narrows so only its right edge moves in. Other
            // alignments get no padding. With a padding of 3, (58, 38, 70, 36) becomes X 61 for
            // left alignment or width 67 for right alignment.
            if (ShapeContext.GetTextAlignment() == ShapeKind.LabelAlignment.Left ||
                ShapeContext.GetTextAlignment() == ShapeKind.LabelAlignment.BottomLeft)
            {
                labelBounds.X += padding;
            }
            else if (ShapeContext.GetTextAlignment() == ShapeKind.LabelAlignment.Right ||
                ShapeContext.GetTextAlignment() == ShapeKind.LabelAlignment.BottomRight)
            {
                labelBounds.Width -= padding;
            }

            // The text offset is applied last, after the border and padding adjustments. It is
            // cast to float and moves the box without resizing it.
            labelBounds.X += (float)ShapeContext.GetTextOffset().GetOffsetX();
            labelBounds.Y += (float)ShapeContext.GetTextOffset().GetOffsetY();

            // Text, format, font, colour and both alignments all come from ShapeContext, so only
            // the box itself is computed in this method.
            AnnotationRenderer.DrawLabel(GraphicsCanvas, ShapeContext, labelBounds, ShapeContext.GetText(), ShapeContext.GetTextFormat(),
                ShapeContext.GetFont(), ShapeContext.GetTextColor(), ShapeContext.GetTextAlignment(), ShapeContext.GetLineAlignment());
        }
    }
}
