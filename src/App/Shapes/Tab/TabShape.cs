/*
 * Builds an outline with straight top and bottom edges, one end bulging outward as a half ellipse
 * and the other curving inward. Style.Direction picks which end is which. CreatePath returns null
 * when feature flag 12912 is enabled and an empty path for other Direction values.
 */
namespace App.Shapes.Tab
{
    internal class TabShape : EngineCore.ShapeBase
    {
        internal TabShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : base(context, left, top, style)
        {
            Runtime3.Bootstrap.Initialize();
        }

        internal override System.Drawing.Drawing2D.GraphicsPath CreatePath(System.Drawing.RectangleF bounds)
        {
            if (Resources2.FeatureFlags.IsEnabled(12912))
            {
                return null;
            }
            float x = bounds.X;
            float y = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;
            System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
            switch ((int)Style.Direction)
            {
                // Values 1 and 2 bulge the left end out to x. On the right, an ellipse centered on
                // x+width runs from the top-right corner in to x+0.85 width at mid-height, then
                // out to the bottom-right corner.
                case 1:
                case 2:
                    graphicsPath.AddArc(x, y, 0.3f * width, height, 90f, 180f);
                    graphicsPath.AddLine(x + 0.15f * width, y, x + 0.85f * width, y);
                    graphicsPath.AddArc(x + 0.85f * width, y, 0.3f * width, height, 270f, -180f);
                    graphicsPath.AddLine(x + 0.85f * width, y + height, x + 0.15f * width, y + height);
                    break;
                case 3:
                case 4:
                    // Values 3 and 4 mirror this. The path itself adds the segment from x+0.15
                    // width to the right arc's start at x+0.85 width, and the last arc, centered
                    // on x, curves in to x+0.15 width.
                    graphicsPath.AddLine(x, y, x + 0.15f * width, y);
                    graphicsPath.AddArc(x + bounds.Width * 0.7f, y, 0.3f * width, height, 270f, 180f);
                    graphicsPath.AddLine(x + 0.85f * width, y + height, x, y + height);
                    graphicsPath.AddArc(x - 0.15f * width, y, 0.3f * width, height, 90f, -180f);
                    break;
            }
            return graphicsPath;
        }
    }
}
