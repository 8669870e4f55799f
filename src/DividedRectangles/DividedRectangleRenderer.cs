/*
 * Draws a rectangle with two full-height dividers and places its label in a band that starts just
 * inside the left divider. DrawContent paints the fill, then the outline, then calls DrawLabel
 * before it restores the canvas smoothing mode it saved at the start.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using ChartGraphics;
using EngineCore;
using ShapeKind;
using Styling4;

namespace DividedRectangles {
    internal class DividedRectangleRenderer : ShapeBase {
        internal DividedRectangleRenderer(RenderTargets.RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style) {
        }

        /// <summary>
        /// The position comes from Left/Top and the size from the context bounds. The fill comes
        /// before the outline, so the stroke is drawn on top of it.
        /// </summary>
        internal override void DrawContent() {
            float x = Left;
            float y = Top;
            RectangleF widthSource = RenderContext.GetBounds();
            float width = widthSource.Width;
            RectangleF heightSource = RenderContext.GetBounds();
            float height = heightSource.Height;
            RectangleF area = new RectangleF(x, y, width, height);
            SmoothingMode previousMode = Canvas.GetSmoothingMode();
            Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(area);
            Brush brush = GraphicsHelper.CreatePathBrush(RenderContext.GetFill(), path);
            Pen pen = GraphicsHelper.CreateDashedPen(RenderContext.GetLine());
            if (!RenderContext.GetFill().IsUnfilled()) Canvas.FillRectangle(brush, area);
            // With no line style, only the fill is drawn and the dividers are skipped.
            if (!RenderContext.GetLine().IsNone()) {
                Canvas.DrawRectangle(pen, x, y, width, height);
                // The dividers sit at 1/8 and 7/8 of the width. For a width of 80 that is x + 10
                // and x + 70.
                Canvas.DrawLine(pen, x + width / 8f, y, x + width / 8f, y + height);
                Canvas.DrawLine(pen, x + 7f * width / 8f, y, x + 7f * width / 8f, y + height);
            }

            DrawLabel();
            Canvas.SetSmoothingMode(previousMode);
        }

        /// <summary>
        /// The transform is reset before layout. The text box is the first three quarters of the
        /// bounds, shrunk by half the line width so the text stays inside the stroke.
        /// </summary>
        internal override void DrawLabel() {
            Canvas.ResetTransform();
            RectangleF area = new RectangleF(RenderContext.GetBounds().X, RenderContext.GetBounds().Y, RenderContext.GetBounds().Width * 3f / 4f, RenderContext.GetBounds().Height);
            if (!RenderContext.GetLine().IsNone()) area.Inflate(-(RenderContext.GetLine().GetWidth() / 2f), -(RenderContext.GetLine().GetWidth() / 2f));
            float indent = GraphicsHelper.GetQuarterFontSize(RenderContext.GetFont());
            switch (RenderContext.GetHorizontalAlignment()) {

                case LabelAlignment.Right:
                case LabelAlignment.BottomRight:
                area.Width -= indent;
                break;

                case LabelAlignment.Left:
                case LabelAlignment.BottomLeft:
                area.X += indent;
                break;

                default:
                break;
            }

            // The extra eighth of the width moves the text past the left divider.
            area.X += RenderContext.GetTextMargins().GetLeft() + RenderContext.GetWidth() / 8f;
            area.Y += RenderContext.GetTextMargins().GetTop();
            // A box shorter than the font is grown to the font height and kept centred. For a
            // height of 10 and a font of 16, the shift is 3, Y moves up by 3 and the height
            // becomes 16.
            if (area.Height < RenderContext.GetFont().Height) {
                float shift = (RenderContext.GetFont().Height - area.Height) / 2f;
                area = new RectangleF(area.X, area.Y - shift, area.Width, (float) RenderContext.GetFont().Height);
            }

            GraphicsHelper.DrawLabel(Canvas, RenderContext, area, RenderContext.GetText(), RenderContext.GetTextDirection(), RenderContext.GetFont(), RenderContext.GetTextColor(), RenderContext.GetHorizontalAlignment(), RenderContext.GetVerticalAlignment());
        }
    }
}
