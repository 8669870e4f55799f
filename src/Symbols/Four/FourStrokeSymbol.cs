/*
 * Builds the outline and places the label of a callout made of a frame, a vertical bar and a
 * leader that bends twice. BuildPath and Draw each work out the same four points (bar, first bend,
 * second bend, end) from the adjustment list or from fixed defaults, as fractions of the width and
 * height ShapeContext reports. Both measure how far those points fall outside the box, mirror them
 * on a flip, and shift the frame by the resulting offsets. BuildPath turns the result into a
 * GraphicsPath, while Draw uses only the offsets to place the label for
 * AnnotationRenderer.DrawLabel, so the point math has to stay identical in both.
 */
using Annotations.Rendering;
using EngineCore;
using Symbols.Four;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Symbols.Four
{
    class FourStrokeSymbol : ShapeBase
    {
        /// <summary>
        /// All per-shape data goes to ShapeBase; the class declares no fields of its own, so both
        /// methods read everything through ShapeContext.
        /// </summary>
        internal FourStrokeSymbol(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : base(context, left, top, style)
        {
        }

        /// <summary>
        /// Returns a new path each call: bounds gives the origin and the width and height used for
        /// overflow and mirroring, while the point fractions are scaled by ShapeContext.GetWidth
        /// and GetHeight.
        /// </summary>
        internal override GraphicsPath BuildPath(RectangleF bounds)
        {
            GraphicsPath path = new GraphicsPath();
            float left = bounds.X;
            float top = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;

            float barX = 0f;
            float barY = 0f;
            float firstBendX = 0f;
            float firstBendY = 0f;
            float secondBendX = 0f;
            float secondBendY = 0f;
            float endX = 0f;
            float endY = 0f;
            // Pairs are Y then X: 0/1 bar, 2/3 first bend, 4/5 second bend, 6/7 end, each scaled
            // by 100000. Entries that a short list lacks keep their defaults.
            if (ShapeContext.AdjustmentValues != null)
            {
                // A non-empty list always takes barY from index 0; each other coordinate uses its
                // default when the list is too short to hold its index. With three entries, for
                // example, barY, barX and firstBendY come from data while firstBendX, the second
                // bend and the end keep their defaults.
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    // Raw entries are fractions times 100000: Values[1] = -10000 with a width of
                    // 120 gives barX = -0.1 × 120 = -12.
                    barX = ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000 * ShapeContext.GetWidth() : -0.08333f * ShapeContext.GetWidth();
                    barY = Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000 * ShapeContext.GetHeight();
                    firstBendX = ShapeContext.AdjustmentValues.Values.Count > 3 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[3]) / 100000 * ShapeContext.GetWidth() : -0.16667f * ShapeContext.GetWidth();
                    firstBendY = ShapeContext.AdjustmentValues.Values.Count > 2 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[2]) / 100000 * ShapeContext.GetHeight() : 0.1875f * ShapeContext.GetHeight();
                    secondBendX = ShapeContext.AdjustmentValues.Values.Count > 5 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[5]) / 100000 * ShapeContext.GetWidth() : -0.16667f * ShapeContext.GetWidth();
                    secondBendY = ShapeContext.AdjustmentValues.Values.Count > 4 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[4]) / 100000 * ShapeContext.GetHeight() : 1f * ShapeContext.GetHeight();
                    endX = ShapeContext.AdjustmentValues.Values.Count > 7 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[7]) / 100000 * ShapeContext.GetWidth() : -0.08918f * ShapeContext.GetWidth();
                    endY = ShapeContext.AdjustmentValues.Values.Count > 6 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[6]) / 100000 * ShapeContext.GetHeight() : 1.12963f * ShapeContext.GetHeight();
                }
                else
                {
                    // With width 120 and height 80 the defaults are bar (-10, 15), first bend
                    // (-20, 15), second bend (-20, 80) and end (about -10.7, 90.4): all left of
                    // the frame, and the end below it.
                    barX = -0.08333f * ShapeContext.GetWidth();
                    barY = 0.1875f * ShapeContext.GetHeight();
                    firstBendX = -0.16667f * ShapeContext.GetWidth();
                    firstBendY = 0.1875f * ShapeContext.GetHeight();
                    secondBendX = -0.16667f * ShapeContext.GetWidth();
                    secondBendY = 1f * ShapeContext.GetHeight();
                    endX = -0.08918f * ShapeContext.GetWidth();
                    endY = 1.12963f * ShapeContext.GetHeight();
                }
            }
            else
            {
                barX = -0.08333f * ShapeContext.GetWidth();
                barY = 0.1875f * ShapeContext.GetHeight();
                firstBendX = -0.16667f * ShapeContext.GetWidth();
                firstBendY = 0.1875f * ShapeContext.GetHeight();
                secondBendX = -0.16667f * ShapeContext.GetWidth();
                secondBendY = 1f * ShapeContext.GetHeight();
                endX = -0.08918f * ShapeContext.GetWidth();
                endY = 1.12963f * ShapeContext.GetHeight();
            }
            // Smallest X of the four points: the inner ternary picks the lesser of barX and
            // firstBendX, the outer compares that with secondBendX, and the next line folds in
            // endX; the defaults give -20.
            float minX = (secondBendX > ((barX > firstBendX) ? firstBendX : barX)) ? ((barX > firstBendX) ? firstBendX : barX) : secondBendX;
            minX = (endX > minX) ? minX : endX;

            // Largest X, built the same way with the comparisons reversed; the defaults give -10,
            // the bar.
            float maxX = (secondBendX < ((barX < firstBendX) ? firstBendX : barX)) ? ((barX < firstBendX) ? firstBendX : barX) : secondBendX;
            maxX = (endX < maxX) ? maxX : endX;

            // The Y extent uses the same pattern; with height 80 the defaults give minY 15 and
            // maxY about 90.4.
            float minY = (secondBendY > ((barY > firstBendY) ? firstBendY : barY)) ? ((barY > firstBendY) ? firstBendY : barY) : secondBendY;
            minY = (endY > minY) ? minY : endY;

            float maxY = (secondBendY < ((barY < firstBendY) ? firstBendY : barY)) ? ((barY < firstBendY) ? firstBendY : barY) : secondBendY;
            maxY = (endY < maxY) ? maxY : endY;

            // The offsets move the whole drawing so points left of or above the box land on its
            // edge; the overflows measure how far points reach past the right or bottom edge and
            // matter only when a flip turns that side into the left or top.
            float offsetX = 0f;
            float overflowX = 0f;
            float offsetY = 0f;
            float overflowY = 0f;
            // With the defaults minX is -20, so offsetX is 20 and the leftmost leader points end
            // up on the left edge of bounds, the frame moving right with them.
            if (minX < 0f)
                offsetX = -minX;
            if (maxX > width)
                overflowX = maxX - width;
            // With height 80 the default end gives overflowY of about 10.4, while minY 15 leaves
            // offsetY at 0.
            if (maxY > height)
                overflowY = maxY - height;
            if (minY < 0f)
                offsetY = -minY;
            // Mirroring maps x to width - x, so the old maximum becomes the new minimum: a point
            // that passed the right edge by overflowX now sits overflowX left of zero, which is
            // why offsetX is replaced by overflowX and any earlier left offset is dropped.
            if (ShapeContext.IsFlippedHorizontally())
            {
                barX = -barX + width;
                firstBendX = -firstBendX + width;
                secondBendX = -secondBendX + width;
                endX = -endX + width;
                offsetX = overflowX;
            }
            // With the defaults the end's Y of about 90.4 becomes about -10.4, and offsetY of
            // about 10.4 brings it back to the top edge.
            if (ShapeContext.IsFlippedVertically())
            {
                barY = -barY + height;
                firstBendY = -firstBendY + height;
                secondBendY = -secondBendY + height;
                endY = -endY + height;
                offsetY = overflowY;
            }

            // The frame keeps the bounds size but shifts by the same offsets as the points, so the
            // two stay aligned.
            RectangleF frame = new RectangleF(left + offsetX, top + offsetY, width, height);
            path.AddRectangle(frame);

            path.AddLine(left + barX + offsetX, top + barY + offsetY, left + firstBendX + offsetX, top + firstBendY + offsetY);

            // StartFigure makes each segment a separate open figure, so the path does not join the
            // previous line's end to the next line's start.
            path.StartFigure();
            path.AddLine(left + firstBendX + offsetX, top + firstBendY + offsetY, left + secondBendX + offsetX, top + secondBendY + offsetY);

            path.StartFigure();
            path.AddLine(left + secondBendX + offsetX, top + secondBendY + offsetY, left + endX + offsetX, top + endY + offsetY);

            path.StartFigure();
            // The bar spans the full frame height at barX regardless of barY, which only sets
            // where the leader leaves it.
            path.AddLine(left + barX + offsetX, top + offsetY, left + barX + offsetX, top + height + offsetY);
            return path;
        }

        /// <summary>
        /// Repeats BuildPath's point math on ShapeContext's own left, top, width and height, and
        /// keeps only the offsets to lay out the label in the shifted frame.
        /// </summary>
        internal override void Draw()
        {
            float left = ShapeContext.GetLeft();
            float top = ShapeContext.GetTop();
            float width = ShapeContext.GetWidth();
            float height = ShapeContext.GetHeight();

            float barX = 0f;
            float barY = 0f;
            float firstBendX = 0f;
            float firstBendY = 0f;
            float secondBendX = 0f;
            float secondBendY = 0f;
            float endX = 0f;
            float endY = 0f;
            // Up to eight entries are read from a non-empty list, as in BuildPath.
            if (ShapeContext.AdjustmentValues != null && ShapeContext.AdjustmentValues.Values.Count > 0)
            {
                barX = ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000 * ShapeContext.GetWidth() : -0.08333f * ShapeContext.GetWidth();
                barY = Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000 * ShapeContext.GetHeight();
                firstBendX = ShapeContext.AdjustmentValues.Values.Count > 3 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[3]) / 100000 * ShapeContext.GetWidth() : -0.16667f * ShapeContext.GetWidth();
                firstBendY = ShapeContext.AdjustmentValues.Values.Count > 2 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[2]) / 100000 * ShapeContext.GetHeight() : 0.1875f * ShapeContext.GetHeight();
                secondBendX = ShapeContext.AdjustmentValues.Values.Count > 5 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[5]) / 100000 * ShapeContext.GetWidth() : -0.16667f * ShapeContext.GetWidth();
                secondBendY = ShapeContext.AdjustmentValues.Values.Count > 4 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[4]) / 100000 * ShapeContext.GetHeight() : 1f * ShapeContext.GetHeight();
                endX = ShapeContext.AdjustmentValues.Values.Count > 7 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[7]) / 100000 * ShapeContext.GetWidth() : -0.08918f * ShapeContext.GetWidth();
                endY = ShapeContext.AdjustmentValues.Values.Count > 6 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[6]) / 100000 * ShapeContext.GetHeight() : 1.12963f * ShapeContext.GetHeight();
            }
            else
            {
                barX = -0.08333f * ShapeContext.GetWidth();
                barY = 0.1875f * ShapeContext.GetHeight();
                firstBendX = -0.16667f * ShapeContext.GetWidth();
                firstBendY = 0.1875f * ShapeContext.GetHeight();
                secondBendX = -0.16667f * ShapeContext.GetWidth();
                secondBendY = 1f * ShapeContext.GetHeight();
                endX = -0.08918f * ShapeContext.GetWidth();
                endY = 1.12963f * ShapeContext.GetHeight();
            }
            float minX = (secondBendX > ((barX > firstBendX) ? firstBendX : barX)) ? ((barX > firstBendX) ? firstBendX : barX) : secondBendX;
            minX = (endX > minX) ? minX : endX;

            float maxX = (secondBendX < ((barX < firstBendX) ? firstBendX : barX)) ? ((barX < firstBendX) ? firstBendX : barX) : secondBendX;
            maxX = (endX < maxX) ? maxX : endX;

            float minY = (secondBendY > ((barY > firstBendY) ? firstBendY : barY)) ? ((barY > firstBendY) ? firstBendY : barY) : secondBendY;
            minY = (endY > minY) ? minY : endY;

            float maxY = (secondBendY < ((barY < firstBendY) ? firstBendY : barY)) ? ((barY < firstBendY) ? firstBendY : barY) : secondBendY;
            maxY = (endY < maxY) ? maxY : endY;

            float offsetX = 0f;
            float overflowX = 0f;
            float offsetY = 0f;
            float overflowY = 0f;
            if (minX < 0f)
                offsetX = -minX;
            if (maxX > width)
                overflowX = maxX - width;
            if (maxY > height)
                overflowY = maxY - height;
            if (minY < 0f)
                offsetY = -minY;
            if (ShapeContext.IsFlippedHorizontally())
            {
                barX = -barX + width;
                firstBendX = -firstBendX + width;
                secondBendX = -secondBendX + width;
                endX = -endX + width;
                offsetX = overflowX;
            }
            if (ShapeContext.IsFlippedVertically())
            {
                barY = -barY + height;
                firstBendY = -firstBendY + height;
                secondBendY = -secondBendY + height;
                endY = -endY + height;
                offsetY = overflowY;
            }

            RectangleF textBounds = new RectangleF(left + offsetX, top + offsetY, width, height);

            // A negative Inflate shrinks every side by half the outline width, so a 2-unit outline
            // makes the text area 2 units narrower and 2 shorter.
            if (!ShapeContext.GetOutline().IsNone())
                textBounds.Inflate(-(ShapeContext.GetOutline().GetLineWidth() / 2f), -(ShapeContext.GetOutline().GetLineWidth() / 2f));

            float padding = AnnotationRenderer.GetFontQuarterSize(ShapeContext.GetFont());

            // The padding from GetFontQuarterSize goes on one side only: Left and Justify shift
            // the whole rectangle right by it, moving its right edge out too; Right and
            // Distributed pull only the right edge in; other alignments leave it unchanged.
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
