using RenderTargets;
using Styling4;
using System.Drawing.Drawing2D;
using ChartGraphics;
using System.Drawing;
using ShapeKind;
using EngineCore;

namespace Shapes.MidpointDiamond
{
    /// <summary>
    /// Diamond shape with its vertices at the midpoints of the bounding box edges.
    /// </summary>
    class DiamondShape : ShapeBase
    {
        internal DiamondShape(RenderContext context, float width, float height, ShapeStyle style) : base(context, width, height, style)
        {
        }

        internal override GraphicsPath CreatePath(RectangleF rectangleF)
        {
            var gp = new GraphicsPath();

            PointF[] shape = new PointF[4];
            // Vertices go clockwise from top centre and use the stored origin offsets, not
            // rectangleF.X and Y.
            shape[0] = new System.Drawing.PointF(rectangleF.Width / 2f + Left, 0 + Top);
            shape[1] = new PointF(rectangleF.Width + Left, rectangleF.Height / 2f + Top);
            shape[2] = new PointF(rectangleF.Width / 2f + Left, rectangleF.Height + Top);
            shape[3] = new PointF(0f + Left, rectangleF.Height / 2f + Top);

            gp.AddLine(shape[0], shape[1]);
            gp.AddLine(shape[1], shape[2]);
            gp.AddLine(shape[2], shape[3]);
            gp.AddLine(shape[3], shape[0]);

            gp.CloseFigure();
            return gp;
        }

        /// <summary>
        /// Places the caption in a box about half the width and 60% of the height of the bounds,
        /// since a diamond has less usable interior than its box.
        /// </summary>
        internal override void DrawLabel()
        {
            this.Canvas.ResetTransform();
            var captionTextRectF = new RectangleF(this.Style.GetBounds().X, this.Style.GetBounds().Y, this.Style.GetBounds().Width * 0.47f, this.Style.GetBounds().Height * 0.6f);
            if (!Style.GetLine().IsNone())
            {
                // Shrinks the box by half the border width on each side so text does not overlap a
                // visible border.
                captionTextRectF.Inflate(-(Style.GetLine().GetWidth() / 2f), -(Style.GetLine().GetWidth() / 2f));
            }
            float halfLength = GraphicsHelper.GetQuarterFontSize(Style.GetFont());
            // Nudges the caption by a quarter of the font size depending on the label alignment.
            if (Style.GetHorizontalAlignment() == LabelAlignment.Right | Style.GetHorizontalAlignment() == LabelAlignment.LeftOrRight)
            {
                captionTextRectF.X += halfLength;
            }
            else if (Style.GetHorizontalAlignment() == LabelAlignment.Left | Style.GetHorizontalAlignment() == LabelAlignment.Both)
            {
                captionTextRectF.Width -= halfLength;
            }
            // Adds the style offsets plus fixed fractions (26% of one value, 20% of another) to
            // move the text box toward the diamond's interior.
            captionTextRectF.X += Style.GetTextMargins().GetLeft() + 0.26f * Style.GetWidth();
            captionTextRectF.Y += Style.GetTextMargins().GetTop() + 0.2f * Style.GetHeight();
            // Grows a box shorter than one line of text to the font height, keeping it centred, so
            // the caption is not clipped.
            if (captionTextRectF.Height < Style.GetFont().Height)
            {
                var tempY = (Style.GetFont().Height - captionTextRectF.Height) / 2f;
                captionTextRectF = new RectangleF(captionTextRectF.X, captionTextRectF.Y - tempY, captionTextRectF.Width, Style.GetFont().Height);
            }
            GraphicsHelper.DrawLabel(Canvas, Style, captionTextRectF, Style.GetText(), Style.GetTextDirection(), Style.GetFont(), Style.GetTextColor(), Style.GetHorizontalAlignment(), Style.GetVerticalAlignment());
        }
    }
}
