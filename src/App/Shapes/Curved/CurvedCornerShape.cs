/*
 * Builds an ellipse inscribed in the bounds with one corner region squared out to the corner of
 * the bounding box. Style.Direction picks the corner. CreatePath returns null when feature flag
 * 12904 is enabled, and an empty path for a Direction other than 1 to 4.
 */
namespace App.Shapes.Curved
{
    internal class CurvedCornerShape : EngineCore.ShapeBase
    {
        internal CurvedCornerShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : base(context, left, top, style)
        {
            Runtime3.Bootstrap.Initialize();
        }

        internal override System.Drawing.Drawing2D.GraphicsPath CreatePath(System.Drawing.RectangleF bounds)
        {
            if (Resources2.FeatureFlags.IsEnabled(12904))
            {
                return null;
            }
            float x = bounds.X;
            float y = bounds.Y;
            float num = bounds.Width;
            float num2 = bounds.Height;
            System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
            double num3;
            double num4;
            // Each arc sweeps 300 degrees and stops 15 degrees short of where the corner lines
            // begin; the path joins that gap with a straight segment. num3 and num4 are the
            // ellipse point at 45 degrees toward the chosen corner, from cos and sin of 315
            // degrees (about 0.707 and -0.707). Case 1 squares the bottom-right corner, 3 the
            // top-left and 4 the bottom-left.
            switch ((int)Style.Direction)
            {
                case 1:
                    num3 = x + num / 2f + num / 2f * System.Math.Cos(Angles.AngleMath.DegreesToRadians(315.0));
                    num4 = y + num2 / 2f - num2 / 2f * System.Math.Sin(Angles.AngleMath.DegreesToRadians(315.0));
                    graphicsPath.AddArc(x, y, num, num2, 45f, -300f);
                    graphicsPath.AddLine(x + num / 2f, y + num2, x + num, y + num2);
                    graphicsPath.AddLine(x + num, y + num2, x + num, (float)num4);
                    graphicsPath.AddLine(x + num, (float)num4, (float)num3, (float)num4);
                    break;
                // Case 2 squares the top-right corner: for bounds 0,0,100,100 the corner point is
                // (85.36, 14.64), and the lines run from (50,0) to (100,0), down to y 14.64, then
                // back left to the arc's start.
                case 2:
                    graphicsPath.AddArc(x, y, num, num2, -45f, 300f);
                    num3 = x + num / 2f + num / 2f * System.Math.Cos(Angles.AngleMath.DegreesToRadians(315.0));
                    num4 = y + num2 / 2f + num2 / 2f * System.Math.Sin(Angles.AngleMath.DegreesToRadians(315.0));
                    graphicsPath.AddLine(x + num / 2f, y, x + num, y);
                    graphicsPath.AddLine(x + num, y, x + num, (float)num4);
                    graphicsPath.AddLine(x + num, (float)num4, (float)num3, (float)num4);
                    break;
                case 3:
                    graphicsPath.AddArc(x, y, num, num2, 270f, 300f);
                    num3 = x + num / 2f - num / 2f * System.Math.Cos(Angles.AngleMath.DegreesToRadians(315.0));
                    num4 = y + num2 / 2f + num2 / 2f * System.Math.Sin(Angles.AngleMath.DegreesToRadians(315.0));
                    graphicsPath.AddLine((float)num3, (float)num4, x, (float)num4);
                    graphicsPath.AddLine(x, (float)num4, x, y);
                    graphicsPath.AddLine(x, y, x + num / 2f, y);
                    break;
                case 4:
                    graphicsPath.AddArc(x, y, num, num2, 90f, -300f);
                    num3 = x + num / 2f - num / 2f * System.Math.Cos(Angles.AngleMath.DegreesToRadians(315.0));
                    num4 = y + num2 / 2f - num2 / 2f * System.Math.Sin(Angles.AngleMath.DegreesToRadians(315.0));
                    graphicsPath.AddLine((float)num3, (float)num4, x, (float)num4);
                    graphicsPath.AddLine(x, (float)num4, x, y + num2);
                    graphicsPath.AddLine(x, y + num2, x + num / 2f, y + num2);
                    break;
            }
            return graphicsPath;
        }
    }
}
