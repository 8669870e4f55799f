/*
 * Builds a pentagon: a rectangle with one end drawn to a point at the middle of that edge.
 * Style.Direction chooses the end. CreatePath returns null when feature flag 12892 is enabled.
 */
namespace App.Shapes.Notched
{
    internal class NotchedShape : EngineCore.ShapeBase
    {
        internal NotchedShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : base(context, left, top, style)
        {
            Runtime3.Bootstrap.Initialize();
        }

        internal override System.Drawing.Drawing2D.GraphicsPath CreatePath(System.Drawing.RectangleF bounds)
        {
            if (Resources2.FeatureFlags.IsEnabled(12892))
            {
                return null;
            }
            float x = bounds.X;
            float y = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;
            System.Drawing.PointF[] array = new System.Drawing.PointF[5];
            switch ((int)Style.Direction)
            {
                // Values 1 and 4 keep the top edge and bring the sides down to 0.8 of the height,
                // where they meet at the bottom center. For height 50 the shoulders sit at y+40
                // and the tip at y+50.
                case 1:
                case 4:
                    array[0] = new System.Drawing.PointF(x, y);
                    array[1] = new System.Drawing.PointF(x + width, y);
                    array[2] = new System.Drawing.PointF(x + width, y + 0.8f * height);
                    array[3] = new System.Drawing.PointF(x + width * 0.5f, y + height);
                    array[4] = new System.Drawing.PointF(x, y + 0.8f * height);
                    break;
                // Values 2 and 3 mirror this vertically: the tip is at the top center and the
                // shoulders are at 0.2 of the height.
                case 2:
                case 3:
                    array[0] = new System.Drawing.PointF(x, y + bounds.Height * 0.2f);
                    array[1] = new System.Drawing.PointF(x + width * 0.5f, y);
                    array[2] = new System.Drawing.PointF(x + width, y + 0.2f * height);
                    array[3] = new System.Drawing.PointF(x + width, y + height);
                    array[4] = new System.Drawing.PointF(x, y + height);
                    break;
            }
            System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
            graphicsPath.AddPolygon(array);
            return graphicsPath;
        }
    }
}
