/*
 * Builds an outline whose top and bottom edges are each two half-ellipse waves joined by straight
 * sides. Style.Direction picks the phase of the waves, and CreatePath returns null instead of a
 * path when feature flag 12900 is enabled.
 */
namespace App.Shapes.Capsule
{
    internal class CapsuleShape : EngineCore.ShapeBase
    {
        internal CapsuleShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : base(context, left, top, style)
        {
            Runtime3.Bootstrap.Initialize();
        }

        internal override System.Drawing.Drawing2D.GraphicsPath CreatePath(System.Drawing.RectangleF bounds)
        {
            if (Resources2.FeatureFlags.IsEnabled(12900))
            {
                return null;
            }
            float x = bounds.X;
            float y = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;
            System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
            // Each wave ellipse is half the width by a fifth of the height, so the straight sides
            // run from 0.1 to 0.9 of the height; 100 by 50 bounds give 50 by 10 ellipses and sides
            // from y+5 to y+45. Any Direction other than 1 to 4 returns an empty path.
            switch ((int)Style.Direction)
            {
                case 4:
                case 2:
                    // GDI+ measures angles clockwise with y pointing down, so start 180 with sweep
                    // 180 traces an ellipse's top half and sweep -180 its bottom half; the bottom
                    // edge repeats the top wave 0.8 of the height lower.
                    graphicsPath.AddArc(x, y, 0.5f * width, 0.2f * height, 180f, 180f);
                    graphicsPath.AddArc(x + bounds.Width * 0.5f, y, 0.5f * width, 0.2f * height, 180f, -180f);
                    graphicsPath.AddLine(x + width, y + 0.1f * height, x + width, y + 0.9f * height);
                    graphicsPath.AddArc(x + bounds.Width * 0.5f, y + 0.8f * height, 0.5f * width, 0.2f * height, 0f, 180f);
                    graphicsPath.AddArc(x, y + 0.8f * height, 0.5f * width, 0.2f * height, 0f, -180f);
                    graphicsPath.AddLine(x, y + 0.9f * height, x, y + 0.1f * height);
                    break;
                case 3:
                case 1:
                    graphicsPath.AddArc(x, y, 0.5f * width, 0.2f * height, 180f, -180f);
                    graphicsPath.AddArc(x + 0.5f * width, y, 0.5f * width, 0.2f * height, 180f, 180f);
                    graphicsPath.AddLine(x + width, y + 0.1f * height, x + width, y + 0.9f * height);
                    graphicsPath.AddArc(x + 0.5f * width, y + 0.8f * height, 0.5f * width, 0.2f * height, 0f, -180f);
                    graphicsPath.AddArc(x, y + 0.8f * height, 0.5f * width, 0.2f * height, 0f, 180f);
                    graphicsPath.AddLine(x, y + 0.9f * height, x, y + 0.1f * height);
                    break;
            }
            return graphicsPath;
        }
    }
}
