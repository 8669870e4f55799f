/*
 * Paints a filled and outlined rectangle with two vertical rules, each inset one eighth of the
 * width from a side, then paints the shape's content. PaintRuled draws only when feature flag
 * 12896 is enabled and does nothing otherwise.
 */
namespace App.Shapes.Ruled
{
    internal class RuledBoxShape : EngineCore.ShapeBase
    {
        internal RuledBoxShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : base(context, left, top, style)
        {
            Runtime3.Bootstrap.Initialize();
        }

        internal override void PaintRuled()
        {
            if (Resources2.FeatureFlags.IsEnabled(12896))
            {
                // The box is placed at Left, Top but takes its size from Style.GetBounds, not from
                // Style.GetWidth or GetHeight.
                float x = Left;
                float y = Top;
                System.Drawing.RectangleF rectangleF = Style.GetBounds();
                float width = rectangleF.Width;
                rectangleF = Style.GetBounds();
                float height = rectangleF.Height;
                System.Drawing.RectangleF rect = new System.Drawing.RectangleF(x, y, width, height);
                System.Drawing.Drawing2D.SmoothingMode previousMode = Canvas.GetSmoothingMode();
                Canvas.SetSmoothingMode(System.Drawing.Drawing2D.SmoothingMode.AntiAlias);
                System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
                graphicsPath.AddRectangle(rect);
                System.Drawing.Brush brush = Annotations.Rendering.AnnotationRenderer.CreatePathBrush(Style.GetFill(), graphicsPath);
                System.Drawing.Pen pen = Annotations.Rendering.AnnotationRenderer.CreatePen(Style.GetLine());
                if (!Style.GetFill().IsEmpty())
                {
                    Canvas.FillRectangle(brush, rect);
                }
                if (!Style.GetLine().IsEmpty())
                {
                    Canvas.DrawRectangle(pen, x, y, width, height);
                    // For width 80 the rules fall at x+10 and x+70 and run the full height.
                    Canvas.DrawLine(pen, x + width / 8f, y, x + width / 8f, y + height);
                    Canvas.DrawLine(pen, x + 7f * width / 8f, y, x + 7f * width / 8f, y + height);
                }
                // Content is painted while anti-aliasing is still on; the saved smoothing mode is
                // restored afterwards.
                PaintContent();
                Canvas.SetSmoothingMode(previousMode);
            }
        }
    }
}
