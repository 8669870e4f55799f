/*
 * Builds a rounded-end outline: two straight horizontal edges joined by half-ellipse caps that
 * reach the left and right sides of the bounds. Returns null when feature flag 12916 is enabled.
 */
namespace App.Shapes.Scroll
{
    internal class ScrollShape : EngineCore.ShapeBase
    {
        internal ScrollShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : base(context, left, top, style)
        {
            Runtime3.Bootstrap.Initialize();
        }

        internal override System.Drawing.Drawing2D.GraphicsPath CreatePath(System.Drawing.RectangleF bounds)
        {
            if (Resources2.FeatureFlags.IsEnabled(12916))
            {
                return null;
            }
            float x = bounds.X;
            float y = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;
            System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
            // Each cap ellipse is 0.3 of the width and centered 0.15 of the width in from its
            // side. For width 100 the straight edges therefore run from x+15 to x+85.
            graphicsPath.AddArc(x + 0.7f * width, y, 0.3f * width, height, 270f, 180f);
            graphicsPath.AddLine(x + 0.85f * width, y + height, x + 0.15f * width, y + height);
            graphicsPath.AddArc(x, y, 0.3f * width, height, 90f, 180f);
            graphicsPath.AddLine(x + 0.15f * width, y, x + 0.85f * width, y);
            return graphicsPath;
        }
    }
}
