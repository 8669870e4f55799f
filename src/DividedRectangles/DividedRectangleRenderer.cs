using System.Drawing;
using System.Drawing.Drawing2D;
using ChartGraphics;
using EngineCore;
using ShapeKind;
using Styling4;

namespace DividedRectangles {
    /// <summary>
    /// Rectangle with two vertical dividers, each an eighth of the width in from its side.
    /// </summary>
    internal class DividedRectangleRenderer : ShapeBase {
        internal DividedRectangleRenderer(RenderTargets.RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style) {
        }

        internal override void DrawContent() {
            float x = pDnoXbw3Z;
            float y = uqfc7CLWq;
            // Width and height come from the bounds, while the position comes from the base
            // coordinates.
            RectangleF widthSource = RenderContext.method_7();
            float width = widthSource.Width;
            RectangleF heightSource = RenderContext.method_7();
            float height = heightSource.Height;
            RectangleF area = new RectangleF(x, y, width, height);
            SmoothingMode previousMode = Canvas.GetSmoothingMode();
            Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(area);
            Brush brush = GraphicsHelper.CreatePathBrush(RenderContext.alj(), path);
            Pen pen = GraphicsHelper.CreateDashedPen(RenderContext.VyWqTodJk());
            if (!RenderContext.alj().IsUnfilled()) Canvas.FillRectangle(brush, area);
            if (!RenderContext.VyWqTodJk().IsNone()) {
                Canvas.DrawRectangle(pen, x, y, width, height);
                // For width 80 the dividers fall at x+10 and x+70.
                Canvas.DrawLine(pen, x + width / 8f, y, x + width / 8f, y + height);
                Canvas.DrawLine(pen, x + 7f * width / 8f, y, x + 7f * width / 8f, y + height);
            }

            DrawLabel();
            Canvas.SetSmoothingMode(previousMode);
        }

        internal override void DrawLabel() {
            Canvas.ResetTransform();
            // Label area is three quarters of the width, then moved right by one eighth below, so
            // it sits between the dividers.
            RectangleF area = new RectangleF(RenderContext.method_7().X, RenderContext.method_7().Y, RenderContext.method_7().Width * 3f / 4f, RenderContext.method_7().Height);
            // Pen half-width is removed on each side so text stays clear of the stroke.
            if (!RenderContext.VyWqTodJk().IsNone()) area.Inflate(-(RenderContext.VyWqTodJk().GetWidth() / 2f), -(RenderContext.VyWqTodJk().GetWidth() / 2f));
            float indent = GraphicsHelper.GetQuarterFontSize(RenderContext.gU2i2WrH6());
            switch (RenderContext.HyDCShUaW()) {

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

            // Adds the context's offset plus one eighth of the width so the text starts right of
            // the left divider.
            area.X += (float) RenderContext.alf().Q7kNNBZsV() + RenderContext.DEq1unbZr() / 8f;
            area.Y += (float) RenderContext.alf().amc();
            // Area too short for one font line is grown to that height and centred on where it
            // was.
            if (area.Height < RenderContext.gU2i2WrH6().Height) {
                float shift = (RenderContext.gU2i2WrH6().Height - area.Height) / 2f;
                area = new RectangleF(area.X, area.Y - shift, area.Width, (float) RenderContext.gU2i2WrH6().Height);
            }

            GraphicsHelper.DrawLabel(Canvas, RenderContext, area, RenderContext.BpN0ZYODf(), RenderContext.GetTextDirection(), RenderContext.gU2i2WrH6(), RenderContext.RbOwrQjRt(), RenderContext.HyDCShUaW(), RenderContext.alk());
        }
    }
}
