/*
 * Builds a chevron outline and places its label. BuildPath derives a notch inset from the first
 * context adjustment, read on a scale of 21600, or from a default fraction. The preset type then
 * chooses between a right-pointing polygon and a mirrored left-pointing figure. DrawText shrinks
 * the label area by half the line width and by an alignment-dependent margin before drawing the
 * text.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Adjustments;
using ChartGraphics;
using RenderTargets;
using EngineCore;
using ShapeKind;
using Styling4;

namespace ShapeGeometry.Arrows
{
    internal class ChevronShape : ShapeBase
    {
        internal ChevronShape(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
        }

        /// <summary>
        /// Unlike the bar shapes, this path is placed at a's own X and Y. Any preset type other
        /// than 1 to 4 returns an empty path.
        /// </summary>
        internal override GraphicsPath BuildPath(RectangleF a)
        {
            float left = a.X;
            float top = a.Y;
            float width = a.Width;
            float height = a.Height;
            float inset = 0f;
            if (RenderContext.ShapeAdjustments.Values.Count > 0)
            {
                // The adjustment gives the fraction of the width left before the tip, and inset is
                // the remaining width. Example: width 100 with a value of 10800 gives 100 − 50 =
                // 50.
                inset = width - width * (Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
            }
            else
            {
                // With no adjustment, the default fraction leaves inset = 0.2656 × width, for
                // example 26.56 on a width of 100.
                inset = width - width * 0.7343981f;
            }
            GraphicsPath graphicsPath = new GraphicsPath();
            PointF[] array = new PointF[6];
            switch (RenderContext.PresetType)
            {
            case 1:
            case 2:
                // Points run clockwise from the top-left corner: the top edge, the right tip at
                // mid-height, the bottom edge, and the notch pushed in by inset on the left side.
                // Example: width 100, inset 50 gives (0,0), (50,0), (100,h/2), (50,h), (0,h),
                // (50,h/2).
                array[0] = new PointF(left, top);
                array[1] = new PointF(left + width - inset, top);
                array[2] = new PointF(left + width, top + height / 2f);
                array[3] = new PointF(left + width - inset, top + height);
                array[4] = new PointF(left, top + height);
                array[5] = new PointF(left + inset, top + height / 2f);
                graphicsPath.AddPolygon(array);
                break;
            case 3:
            case 4:
                // This is the mirror image of presets 1 and 2. The tip sits on the left and the
                // notch is inset from the right edge. The figure is built from six joined lines
                // that end back at the first point.
                array[0] = new PointF(left + width, top);
                array[1] = new PointF(left + inset, top);
                array[2] = new PointF(left, top + height / 2f);
                array[3] = new PointF(left + inset, top + height);
                array[4] = new PointF(left + width, top + height);
                array[5] = new PointF(left + width - inset, top + height / 2f);
                graphicsPath.AddLine(array[0], array[1]);
                graphicsPath.AddLine(array[1], array[2]);
                graphicsPath.AddLine(array[2], array[3]);
                graphicsPath.AddLine(array[3], array[4]);
                graphicsPath.AddLine(array[4], array[5]);
                graphicsPath.AddLine(array[5], array[0]);
                break;
            }
            return graphicsPath;
        }

        internal override void DrawText()
        {
            Canvas.ResetTransform();
            RectangleF textBounds = RenderContext.GetBounds();
            // When IsNone is false, the text area shrinks by half of GetWidth on every side, so
            // text clears the stroke.
            if (!RenderContext.GetLine().IsNone())
            {
                textBounds.Inflate((float)(-((double)RenderContext.GetLine().GetWidth() / 2.0)), (float)(-((double)RenderContext.GetLine().GetWidth() / 2.0)));
            }
            // The margin comes from the unshrunk bounds, so it does not depend on the line width.
            // Example: a width of 90 gives a spacing of 10.
            RectangleF bounds = RenderContext.GetBounds();
            float spacing = bounds.Width / 9f;
            float fontOffset = GraphicsHelper.GetQuarterFontSize(RenderContext.GetFont());
            LabelAlignment alignment = RenderContext.GetHorizontalAlignment();
            // Alignments 7 and 9 move the text right and narrow it by the same amount. Alignments
            // 0 and 8 narrow it from the right. Any other alignment leaves the bounds unchanged.
            if (alignment != (LabelAlignment)7)
            {
                if (alignment == (LabelAlignment)9)
                {
                    textBounds.X += fontOffset + spacing;
                    textBounds.Width -= fontOffset + spacing;
                }
                else if ((int)alignment == 0 || alignment == (LabelAlignment)8)
                {
                    // Alignments 0 and 8 keep X and take the margin off the right side. Example:
                    // spacing 10 and a font offset of 3 remove 13 from the width.
                    textBounds.Width -= fontOffset + spacing;
                }
            }
            else
            {
                textBounds.X += fontOffset + spacing;
                textBounds.Width -= fontOffset + spacing;
            }
            // The bounds are adjusted, but the text, font, colour and both alignments are passed
            // straight from the context.
            GraphicsHelper.DrawLabel(Canvas, RenderContext, textBounds, RenderContext.GetText(), RenderContext.GetTextDirection(), RenderContext.GetFont(), RenderContext.GetTextColor(), RenderContext.GetHorizontalAlignment(), RenderContext.GetVerticalAlignment());
        }
    }
}
