/*
 * Builds a diamond whose vertices are the midpoints of the bounds' sides, plus a horizontal line
 * across its middle. Returns null instead when feature flag 12908 is enabled.
 */
namespace App.Shapes.Diamond
{
    internal class DiamondShape : EngineCore.ShapeBase
    {
        internal DiamondShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : base(context, left, top, style)
        {
            Runtime3.Bootstrap.Initialize();
        }

        internal override System.Drawing.Drawing2D.GraphicsPath CreatePath(System.Drawing.RectangleF bounds)
        {
            if (Resources2.FeatureFlags.IsEnabled(12908))
            {
                return null;
            }
            float x = bounds.X;
            float y = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;
            System.Drawing.PointF[] points = new System.Drawing.PointF[4]
            {
                new System.Drawing.PointF(x + width / 2f, y),
                new System.Drawing.PointF(x + width, y + height / 2f),
                new System.Drawing.PointF(x + width / 2f, y + height),
                new System.Drawing.PointF(x, y + height / 2f)
            };
            System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
            graphicsPath.AddPolygon(points);
            // AddPolygon closes the diamond as its own figure, so this line starts a separate open
            // figure from the left vertex to the right one; for 40 by 20 bounds at the origin it
            // runs from (0,10) to (40,10).
            graphicsPath.AddLine(x, y + height / 2f, x + width, y + height / 2f);
            return graphicsPath;
        }
    }
}
