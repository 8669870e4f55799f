/*
 * Builds a six-point outline with pointed left and right ends and places the label inside it.
 * CreatePath stores the depth of the points in the inset field. DrawLabel narrows the text area by
 * that inset on both sides, so CreatePath has to run first; until then inset is 0.
 */
using Annotations.Rendering;
using EngineCore;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Shapes.Chevrons
{
    internal class ChevronShape : ShapeBase
    {
        /// <summary>
        /// Horizontal depth of each point, written only by CreatePath.
        /// </summary>
        private float inset;

        internal ChevronShape(RenderTargets.RenderContext a, float b, float c, Styling4.ShapeStyle e) : base(a, b, c, e)
        {
        }

        internal override GraphicsPath CreatePath(RectangleF a)
        {
            GraphicsPath path;
            PointF[] centerArray;
            path = new GraphicsPath();
            if (ShapeContext.AdjustmentValues != null && ShapeContext.AdjustmentValues.Values.Count > 0)
                inset = Math.Min(a.Width, a.Height) * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f;
            else
                inset = Math.Min(a.Width, a.Height) * 0.24f;
            // A zero or negative depth falls back to the plain bounds rectangle.
            if ((double)inset <= 0.0)
            {
                path.AddRectangle(a);
                path.CloseFigure();
                return path;
            }
            centerArray = new PointF[6];
            centerArray[0] = new PointF(inset + Left, Top);
            centerArray[1] = new PointF(a.Width - inset + Left, Top);
            centerArray[2] = new PointF(a.Width + Left, a.Height / 2f + Top);
            centerArray[3] = new PointF(a.Width - inset + Left, a.Height + Top);
            centerArray[4] = new PointF(inset + Left, a.Height + Top);
            centerArray[5] = new PointF(Left, a.Height / 2f + Top);
            path.AddLine(centerArray[0], centerArray[1]);
            path.AddLine(centerArray[1], centerArray[2]);
            path.AddLine(centerArray[2], centerArray[3]);
            path.AddLine(centerArray[3], centerArray[4]);
            path.AddLine(centerArray[4], centerArray[5]);
            path.AddLine(centerArray[5], centerArray[0]);
            path.CloseFigure();
            return path;
        }

        internal override void DrawLabel()
        {
            RectangleF rectangleF = ShapeContext.GetBounds();
            if (!ShapeContext.GetLineFormat().HasNoLine()) rectangleF.Inflate(-(ShapeContext.GetLineFormat().GetLineWidth() / 2f), -(ShapeContext.GetLineFormat().GetLineWidth() / 2f));
            float num = AnnotationRenderer.GetFontQuarterSize(ShapeContext.GetFont());
            // Two alignment values move the left edge right by the amount GetFontQuarterSize
            // returns, two others narrow the width by that amount, and the rest leave the
            // rectangle as it is.
            if (ShapeContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.const_7 || ShapeContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.const_9)
                rectangleF.X += num;
            else if (ShapeContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.const_0 || ShapeContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.const_8)
                rectangleF.Width -= num;
            rectangleF.X += ShapeContext.GetTextMargins().GetLeft() + inset;
            rectangleF.Y += ShapeContext.GetTextMargins().GetTop();
            // X moves right by the inset plus the left margin, and the width shrinks by twice the
            // inset, which keeps the text clear of both points. The top margin shifts Y without
            // reducing the height.
            rectangleF.Width -= inset * 2f;
            // A rectangle shorter than the font is grown to the font height around its old centre.
            // For example, height 10 and font height 16 move Y up by 3 and set the height to 16.
            if ((double)rectangleF.Height < (double)ShapeContext.GetFont().Height)
            {
                float num2 = (ShapeContext.GetFont().Height - rectangleF.Height) / 2f;
                rectangleF = new RectangleF(rectangleF.X, rectangleF.Y - num2, rectangleF.Width, ShapeContext.GetFont().Height);
            }
            AnnotationRenderer.DrawLabel(GraphicsCanvas, ShapeContext, rectangleF, ShapeContext.GetText(), ShapeContext.GetTextDirection(), ShapeContext.GetFont(), ShapeContext.GetTextColor(), ShapeContext.GetHorizontalAlignment(), ShapeContext.GetVerticalAlignment());
        }
    }
}
