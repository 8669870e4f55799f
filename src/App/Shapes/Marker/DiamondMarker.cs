/*
 * Paints a circle inscribed in a box at OriginX, OriginY sized from the style, crossed by a
 * horizontal and a vertical line through its center, then paints the shape's content. PaintMarker
 * does nothing when feature flag 12920 is enabled.
 */
namespace App.Shapes.Marker
{
    internal class DiamondMarker : EngineCore.ShapeBase
    {
        internal DiamondMarker(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : base(context, left, top, style)
        {
            Runtime3.Bootstrap.Initialize();
        }

        internal override void PaintMarker()
        {
            if (!Resources2.FeatureFlags.IsEnabled(12920))
            {
                // The mode is restored only after PaintContent, so the content is also drawn
                // anti-aliased and the canvas is then left as it was found.
                System.Drawing.Drawing2D.SmoothingMode previousMode = Canvas.GetSmoothingMode();
                Canvas.SetSmoothingMode(System.Drawing.Drawing2D.SmoothingMode.AntiAlias);
                System.Drawing.Pen pen = Annotations.Rendering.AnnotationRenderer.CreatePen(Style.GetLine());
                System.Drawing.RectangleF rect = new System.Drawing.RectangleF(OriginX, OriginY, Style.GetWidth(), Style.GetHeight());
                if (!Style.GetFill().IsEmpty())
                {
                    System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
                    graphicsPath.AddRectangle(rect);
                    // The brush is built from a rectangle path over the box, but only the
                    // inscribed ellipse is filled with it.
                    System.Drawing.Brush brush = Annotations.Rendering.AnnotationRenderer.CreatePathBrush(Style.GetFill(), graphicsPath);
                    Canvas.FillEllipse(brush, rect);
                }
                if (!Style.GetLine().IsEmpty())
                {
                    System.Drawing.PointF[] points = new System.Drawing.PointF[4]
                    {
                        new System.Drawing.PointF(rect.X, rect.Y + rect.Height / 2f),
                        new System.Drawing.PointF(rect.X + rect.Width / 2f, rect.Y),
                        new System.Drawing.PointF(rect.Right, rect.Y + rect.Height / 2f),
                        new System.Drawing.PointF(rect.X + rect.Width / 2f, rect.Bottom)
                    };
                    // Only points 0 to 2 and 1 to 3 are joined, so a cross is drawn; for a box at
                    // (0,0) sized 20 by 10 the lines run from (0,5) to (20,5) and from (10,0) to
                    // (10,10).
                    Canvas.DrawEllipse(pen, rect);
                    Canvas.DrawLine(pen, points[0], points[2]);
                    Canvas.DrawLine(pen, points[1], points[3]);
                }
                PaintContent();
                Canvas.SetSmoothingMode(previousMode);
            }
        }
    }
}
