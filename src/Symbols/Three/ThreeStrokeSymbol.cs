/*
 * Builds the outline and places the label of a callout made of a frame, a vertical bar and a
 * two-segment leader running from an end point through a bend to the bar. BuildPath and Draw each
 * take three points from the adjustment list or from defaults, scaled by the width and height
 * ShapeContext reports, then shift and mirror them the same way. BuildPath emits a GraphicsPath
 * from the result, while Draw uses only the shift to place the label rectangle for
 * AnnotationRenderer.DrawLabel.
 */
using Annotations.Rendering;
using EngineCore;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Symbols.Three
{
    class ThreeStrokeSymbol : ShapeBase
    {
        internal ThreeStrokeSymbol(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : base(context, left, top, style)
        {
        }

        /// <summary>
        /// Returns a new path each call; bounds supplies the origin and the size used for overflow
        /// and mirroring, while the fractions are scaled by ShapeContext's size.
        /// </summary>
        internal override GraphicsPath BuildPath(RectangleF bounds)
        {
            GraphicsPath path = new GraphicsPath();
            float left = bounds.X;
            float top = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;

            float endX = 0f;
            float endY = 0f;
            float barX = 0f;
            float barY = 0f;
            float bendX = 0f;
            float bendY = 0f;
            // Adjustment pairs are Y then X: 0/1 bar, 2/3 bend, 4/5 leader end, each scaled by
            // 100000. Entries that a short list lacks keep their defaults.
            if (ShapeContext.AdjustmentValues != null)
            {
                // A non-empty list always supplies barY from index 0; a coordinate whose index the
                // list lacks keeps its default, so a two-entry list sets only the bar and leaves
                // the bend and end at their defaults.
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    // Raw entries are fractions times 100000: Values[5] = -50000 with width 120
                    // gives endX = -60.
                    endX = ShapeContext.AdjustmentValues.Values.Count > 5 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[5]) / 100000 * ShapeContext.GetWidth() : -0.46667f * ShapeContext.GetWidth();
                    endY = ShapeContext.AdjustmentValues.Values.Count > 4 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[4]) / 100000 * ShapeContext.GetHeight() : 1.125f * ShapeContext.GetHeight();
                    barX = ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000 * ShapeContext.GetWidth() : -0.08333f * ShapeContext.GetWidth();
                    barY = Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000 * ShapeContext.GetHeight();
                    bendX = ShapeContext.AdjustmentValues.Values.Count > 3 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[3]) / 100000 * ShapeContext.GetWidth() : -0.16667f * ShapeContext.GetWidth();
                    bendY = ShapeContext.AdjustmentValues.Values.Count > 2 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[2]) / 100000 * ShapeContext.GetHeight() : 0.1875f * ShapeContext.GetHeight();
                }
                else
                {
                    // With width 120 and height 80 the defaults are end (-56, 90), bar (-10, 15)
                    // and bend (-20, 15), so the end lies far left of the frame and below it.
                    endX = -0.46667f * ShapeContext.GetWidth();
                    endY = 1.125f * ShapeContext.GetHeight();
                    barX = -0.08333f * ShapeContext.GetWidth();
                    barY = 0.1875f * ShapeContext.GetHeight();
                    bendX = -0.16667f * ShapeContext.GetWidth();
                    bendY = 0.1875f * ShapeContext.GetHeight();
                }
            }
            else
            {
                endX = -0.46667f * ShapeContext.GetWidth();
                endY = 1.125f * ShapeContext.GetHeight();
                barX = -0.08333f * ShapeContext.GetWidth();
                barY = 0.1875f * ShapeContext.GetHeight();
                bendX = -0.16667f * ShapeContext.GetWidth();
                bendY = 0.1875f * ShapeContext.GetHeight();
            }
            // Smallest X of end, bar and bend; the defaults give -56.
            float minX = (bendX > ((endX > barX) ? barX : endX)) ? ((endX > barX) ? barX : endX) : bendX;
            float maxX;
            // Largest X written as branches: bendX when it is not below the larger of endX and
            // barX, otherwise that larger value; this gives the same result as the single ternary
            // used in Draw, -10 with the defaults.
            if (!(bendX < ((endX < barX) ? barX : endX)))
            {
                maxX = bendX;
            }
            else if (endX < barX)
            {
                maxX = barX;
            }
            else
            {
                maxX = endX;
            }

            // Y extent over the same three points; with height 80 the defaults give minY 15 and
            // maxY 90.
            float minY = (bendY > ((endY > barY) ? barY : endY)) ? ((endY > barY) ? barY : endY) : bendY;
            float maxY = (bendY < ((endY < barY) ? barY : endY)) ? ((endY < barY) ? barY : endY) : bendY;

            float offsetX = 0f;
            float overflowX = 0f;
            float offsetY = 0f;
            float overflowY = 0f;
            // With the defaults offsetX is 56, moving frame and points right so the end lands on
            // the left edge of bounds; overflowX stays 0 and overflowY is 10.
            if (minX < 0f)
                offsetX = -minX;
            if (minY < 0f)
                offsetY = -minY;
            if (maxX > width)
                overflowX = maxX - width;
            if (maxY > height)
                overflowY = maxY - height;
            // Mirroring maps x to width - x, so a point past the right edge by overflowX ends up
            // overflowX left of zero; offsetX switches to overflowX to bring it back and the left
            // offset no longer applies. With the defaults the X values become 176, 130 and 140 and
            // offsetX is 0.
            if (ShapeContext.IsFlippedHorizontally())
            {
                endX = -endX + width;
                barX = -barX + width;
                bendX = -bendX + width;
                offsetX = overflowX;
            }
            // With the defaults the Y values become -10, 65 and 65, and offsetY of 10 returns the
            // end to the top edge.
            if (ShapeContext.IsFlippedVertically())
            {
                endY = -endY + height;
                barY = -barY + height;
                bendY = -bendY + height;
                offsetY = overflowY;
            }
            RectangleF frame = new RectangleF(left + offsetX, top + offsetY, width, height);
            path.AddRectangle(frame);
            // Segment order runs end to bend, then bend to bar; each point is bounds origin plus
            // point plus offset.
            path.AddLine(left + endX + offsetX, top + endY + offsetY, left + bendX + offsetX, top + bendY + offsetY);

            // StartFigure keeps each segment a separate open figure, so the path adds no line
            // joining one segment to the next.
            path.StartFigure();
            path.AddLine(left + bendX + offsetX, top + bendY + offsetY, left + barX + offsetX, top + barY + offsetY);

            path.StartFigure();
            // The bar runs the full frame height at barX whatever barY is.
            path.AddLine(left + barX + offsetX, top + offsetY, left + barX + offsetX, top + height + offsetY);
            return path;
        }

        /// <summary>
        /// Repeats BuildPath's point math on ShapeContext's left, top, width and height and keeps
        /// only the offsets to lay out the label in the shifted frame.
        /// </summary>
        internal override void Draw()
        {
            float left = ShapeContext.GetLeft();
            float top = ShapeContext.GetTop();
            float width = ShapeContext.GetWidth();
            float height = ShapeContext.GetHeight();

            float endX = 0f;
            float endY = 0f;
            float barX = 0f;
            float barY = 0f;
            float bendX = 0f;
            float bendY = 0f;
            // Up to six entries are read from a non-empty list, as in BuildPath.
            if (ShapeContext.AdjustmentValues != null && ShapeContext.AdjustmentValues.Values.Count > 0)
            {
                endX = ShapeContext.AdjustmentValues.Values.Count > 5 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[5]) / 100000 * ShapeContext.GetWidth() : -0.46667f * ShapeContext.GetWidth();
                endY = ShapeContext.AdjustmentValues.Values.Count > 4 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[4]) / 100000 * ShapeContext.GetHeight() : 1.125f * ShapeContext.GetHeight();
                barX = ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000 * ShapeContext.GetWidth() : -0.08333f * ShapeContext.GetWidth();
                barY = Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000 * ShapeContext.GetHeight();
                bendX = ShapeContext.AdjustmentValues.Values.Count > 3 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[3]) / 100000 * ShapeContext.GetWidth() : -0.16667f * ShapeContext.GetWidth();
                bendY = ShapeContext.AdjustmentValues.Values.Count > 2 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[2]) / 100000 * ShapeContext.GetHeight() : 0.1875f * ShapeContext.GetHeight();
            }
            else
            {
                endX = -0.46667f * ShapeContext.GetWidth();
                endY = 1.125f * ShapeContext.GetHeight();
                barX = -0.08333f * ShapeContext.GetWidth();
                barY = 0.1875f * ShapeContext.GetHeight();
                bendX = -0.16667f * ShapeContext.GetWidth();
                bendY = 0.1875f * ShapeContext.GetHeight();
            }
            float minX = (bendX > ((endX > barX) ? barX : endX)) ? ((endX > barX) ? barX : endX) : bendX;
            float maxX = (bendX < ((endX < barX) ? barX : endX)) ? ((endX < barX) ? barX : endX) : bendX;

            float minY = (bendY > ((endY > barY) ? barY : endY)) ? ((endY > barY) ? barY : endY) : bendY;
            float maxY = (bendY < ((endY < barY) ? barY : endY)) ? ((endY < barY) ? barY : endY) : bendY;

            float offsetX = 0f;
            float overflowX = 0f;
            float offsetY = 0f;
            float overflowY = 0f;
            if (minX < 0f)
                offsetX = -minX;
            if (minY < 0f)
                offsetY = -minY;
            if (maxX > width)
                overflowX = maxX - width;
            if (maxY > height)
                overflowY = maxY - height;
            if (ShapeContext.IsFlippedHorizontally())
            {
                endX = -endX + width;
                barX = -barX + width;
                bendX = -bendX + width;
                offsetX = overflowX;
            }
            if (ShapeContext.IsFlippedVertically())
            {
                endY = -endY + height;
                barY = -barY + height;
                bendY = -bendY + height;
                offsetY = overflowY;
            }

            RectangleF textBounds = new RectangleF(left + offsetX, top + offsetY, width, height);

            // A negative Inflate pulls every side in by half the outline width, so a 2-unit
            // outline narrows and shortens the text area by 2.
            if (!ShapeContext.GetOutline().IsNone())
                textBounds.Inflate(-(ShapeContext.GetOutline().GetLineWidth() / 2f), -(ShapeContext.GetOutline().GetLineWidth() / 2f));

            float padding = AnnotationRenderer.GetFontQuarterSize(ShapeContext.GetFont());

            // Left and Justify shift the rectangle right by the padding, moving its right edge out
            // as well; Right and Distributed pull only the right edge in; other alignments leave
            // it as is.
            if (ShapeContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.Left
                || ShapeContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.Justify)
            {
                textBounds.X += padding;
            }
            else if (ShapeContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.Right
                || ShapeContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.Distributed)
            {
                textBounds.Width -= padding;
            }
            AnnotationRenderer.DrawLabel(GraphicsCanvas, ShapeContext, textBounds, ShapeContext.GetText(), ShapeContext.GetTextStyle(), ShapeContext.GetFont(), ShapeContext.GetTextColor(), ShapeContext.GetHorizontalAlignment(), ShapeContext.GetVerticalAlignment());
        }

    }
}
