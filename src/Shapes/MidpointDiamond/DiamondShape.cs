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
            shape[0] = new System.Drawing.PointF(rectangleF.Width / 2f + pDnoXbw3Z, 0 + uqfc7CLWq);
            shape[1] = new PointF(rectangleF.Width + pDnoXbw3Z, rectangleF.Height / 2f + uqfc7CLWq);
            shape[2] = new PointF(rectangleF.Width / 2f + pDnoXbw3Z, rectangleF.Height + uqfc7CLWq);
            shape[3] = new PointF(0f + pDnoXbw3Z, rectangleF.Height / 2f + uqfc7CLWq);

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
            this.aly.ResetTransform();
            var captionTextRectF = new RectangleF(this.ama.method_7().X, this.ama.method_7().Y, this.ama.method_7().Width * 0.47f, this.ama.method_7().Height * 0.6f);
            if (!ama.VyWqTodJk().IsNone())
            {
                // Shrinks the box by half the border width on each side so text does not overlap a
                // visible border.
                captionTextRectF.Inflate(-(ama.VyWqTodJk().GetWidth() / 2f), -(ama.VyWqTodJk().GetWidth() / 2f));
            }
            float halfLength = GraphicsHelper.GetQuarterFontSize(ama.gU2i2WrH6());
            // Nudges the caption by a quarter of the font size depending on the label alignment.
            if (ama.HyDCShUaW() == LabelAlignment.Right | ama.HyDCShUaW() == LabelAlignment.LeftOrRight)
            {
                captionTextRectF.X += halfLength;
            }
            else if (ama.HyDCShUaW() == LabelAlignment.Left | ama.HyDCShUaW() == LabelAlignment.Both)
            {
                captionTextRectF.Width -= halfLength;
            }
            // Adds the style offsets plus fixed fractions (26% of one value, 20% of another) to
            // move the text box toward the diamond's interior.
            captionTextRectF.X += (float)ama.alf().Q7kNNBZsV() + 0.26f * ama.DEq1unbZr();
            captionTextRectF.Y += (float)ama.alf().amc() + 0.2f * ama.EQMQ03lHS();
            // Grows a box shorter than one line of text to the font height, keeping it centred, so
            // the caption is not clipped.
            if (captionTextRectF.Height < ama.gU2i2WrH6().Height)
            {
                var tempY = (ama.gU2i2WrH6().Height - captionTextRectF.Height) / 2f;
                captionTextRectF = new RectangleF(captionTextRectF.X, captionTextRectF.Y - tempY, captionTextRectF.Width, ama.gU2i2WrH6().Height);
            }
            GraphicsHelper.DrawLabel(aly, ama, captionTextRectF, ama.BpN0ZYODf(), ama.GetTextDirection(), ama.gU2i2WrH6(), ama.RbOwrQjRt(), ama.HyDCShUaW(), ama.alk());
        }
    }
}
