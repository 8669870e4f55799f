/*
 * Builds the outline and places the label of a callout made of a frame, a vertical bar and a
 * single straight leader from the bar to an end point. BuildPath and Draw each take the two points
 * from the adjustment list or from defaults, scaled by ShapeContext's width and height, then shift
 * and mirror them identically. BuildPath turns them into a GraphicsPath; Draw uses only the shift
 * to place the label for AnnotationRenderer.DrawLabel.
 */
using Annotations.Rendering;
using EngineCore;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Symbols.Two
{
    class TwoStrokeSymbol : ShapeBase
    {
        internal TwoStrokeSymbol(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : base(context, left, top, style)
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

            float barX = 0f;
            float endX = 0f;
            float barY = 0f;
            float endY = 0f;
            // Adjustment values are fractions scaled by 100000 and read in Y, X pairs: index 0/1
            // is the bar point, 2/3 the leader end. Entries that a short list lacks keep their
            // defaults.
            if (ShapeContext.AdjustmentValues != null)
            {
                // A non-empty list always supplies barY from index 0; with one entry the other
                // three values keep their defaults, and Values[1] = -5000 with width 120 would
                // give barX = -6.
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    barX = ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000 * ShapeContext.GetWidth() : -0.08333f * ShapeContext.GetWidth();
                    endX = ShapeContext.AdjustmentValues.Values.Count > 3 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[3]) / 100000 * ShapeContext.GetWidth() : -0.38333f * ShapeContext.GetWidth();
                    barY = Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000 * ShapeContext.GetHeight();
                    endY = ShapeContext.AdjustmentValues.Values.Count > 2 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[2]) / 100000 * ShapeContext.GetHeight() : 1.125f * ShapeContext.GetHeight();
                }
                else
                {
                    // With width 120 and height 80 the defaults are bar (-10, 15) and end (-46,
                    // 90), so the end lies left of the frame and below it.
                    barX = -0.08333f * ShapeContext.GetWidth();
                    endX = -0.38333f * ShapeContext.GetWidth();
                    barY = 0.1875f * ShapeContext.GetHeight();
                    endY = 1.125f * ShapeContext.GetHeight();
                }
            }
            else
            {
                barX = -0.08333f * ShapeContext.GetWidth();
                endX = -0.38333f * ShapeContext.GetWidth();
                barY = 0.1875f * ShapeContext.GetHeight();
                endY = 1.125f * ShapeContext.GetHeight();
            }
            // With only two points the extents are plain pairwise minimum and maximum; the
            // defaults give X from -46 to -10 and Y from 15 to 90.
            float minX = (barX > endX) ? endX : barX;
            float maxX = (barX < endX) ? endX : barX;

            float minY = (barY > endY) ? endY : barY;
            float maxY = (barY < endY) ? endY : barY;

            float offsetX = 0f;
            float overflowX = 0f;
            float offsetY = 0f;
            float overflowY = 0f;
            // With the defaults offsetX is 46, putting the end on the left edge of bounds,
            // overflowY is 10 and offsetY stays 0.
            if (minX < 0f)
                offsetX = -minX;
            if (maxX > width)
                overflowX = maxX - width;
            if (maxY > height)
                overflowY = maxY - height;
            if (minY < 0f)
                offsetY = -minY;
            // Mirroring maps x to width - x, so the right-edge overflow becomes the needed left
            // shift and replaces offsetX; the default X values turn into 130 and 166 with offsetX
            // 0.
            if (ShapeContext.IsFlippedHorizontally())
            {
                barX = -barX + width;
                endX = -endX + width;
                offsetX = overflowX;
            }
            // With the defaults the Y values become 65 and -10, and offsetY of 10 returns the end
            // to the top edge.
            if (ShapeContext.IsFlippedVertically())
            {
                barY = -barY + height;
                endY = -endY + height;
                offsetY = overflowY;
            }

            RectangleF frame = new RectangleF(left + offsetX, top + offsetY, width, height);
            path.AddRectangle(frame);

            // The leader is one open segment from the bar point to the end point, both shifted by
            // the offsets like the frame.
            path.AddLine(left + barX + offsetX, top + barY + offsetY, left + endX + offsetX, top + endY + offsetY);

            // StartFigure keeps the bar a separate figure, so no line joins the leader's end to
            // the bar's top.
            path.StartFigure();
            // The bar spans the full frame height at barX regardless of barY.
            path.AddLine(left + barX + offsetX, top + offsetY, left + barX + offsetX, top + height + offsetY);
            return path;
        }
        /// <summary>
        /// Repeats BuildPath's point math on ShapeContext's left, top, width and height and keeps
        /// only the offsets to place the label in the shifted frame.
        /// </summary>
        internal override void Draw()
        {
            float left = ShapeContext.GetLeft();
            float top = ShapeContext.GetTop();
            float width = ShapeContext.GetWidth();
            float height = ShapeContext.GetHeight();

            float barX = 0f;
            float endX = 0f;
            float barY = 0f;
            float endY = 0f;
            if (ShapeContext.AdjustmentValues != null && ShapeContext.AdjustmentValues.Values.Count > 0)
            {
                barX = ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000 * ShapeContext.GetWidth() : -0.08333f * ShapeContext.GetWidth();
                endX = ShapeContext.AdjustmentValues.Values.Count > 3 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[3]) / 100000 * ShapeContext.GetWidth() : -0.38333f * ShapeContext.GetWidth();
                barY = Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000 * ShapeContext.GetHeight();
                endY = ShapeContext.AdjustmentValues.Values.Count > 2 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[2]) / 100000 * ShapeContext.GetHeight() : 1.125f * ShapeContext.GetHeight();
            }
            else
            {
                barX = -0.08333f * ShapeContext.GetWidth();
                endX = -0.38333f * ShapeContext.GetWidth();
                barY = 0.1875f * ShapeContext.GetHeight();
                endY = 1.125f * ShapeContext.GetHeight();
            }
            float minX = (barX > endX) ? endX : barX;
            float maxX = (barX < endX) ? endX : barX;

            float minY = (barY > endY) ? endY : barY;
            float maxY = (barY < endY) ? endY : barY;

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
                endX = -endX + width;
                offsetX = overflowX;
            }
            if (ShapeContext.IsFlippedVertically())
            {
                barY = -barY + height;
                endY = -endY + height;
                offsetY = overflowY;
            }
            RectangleF textBounds = new RectangleF(left + offsetX, top + offsetY, width, height);

            // A negative Inflate pulls each side in by half the outline width; a 2-unit outline
            // narrows and shortens the text area by 2.
            if (!ShapeContext.GetOutline().IsNone())
                textBounds.Inflate(-(ShapeContext.GetOutline().GetLineWidth() / 2f), -(ShapeContext.GetOutline().GetLineWidth() / 2f));

            float padding = AnnotationRenderer.GetFontQuarterSize(ShapeContext.GetFont());

            // Left and Justify move the rectangle right by the padding from GetFontQuarterSize,
            // right edge included; Right and Distributed pull only the right edge in; other
            // alignments leave it.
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
