/*
 * Builds the outline of a 32-pointed star for a rectangle. Its tips lie on the ellipse inscribed
 * in the rectangle and its valleys on a smaller concentric ellipse whose size comes from a depth
 * value f. CreatePath first picks f, either from a fixed ratio or from the first adjustment value,
 * then traces all 32 tip-valley-tip segments into one GraphicsPath.
 */
namespace Shapes
{
    using System.Drawing;
    internal class SunburstShape : global::EngineCore.ShapeBase
    {
        internal SunburstShape(RenderTargets.RenderContext a, float b, float c, global::Styling4.ShapeStyle e) : base(a, b, c, e)
        {
            Runtime3.Bootstrap.Initialize();
        }

        /// <summary>
        /// Each call builds and returns a new GraphicsPath, which is disposable.
        /// </summary>
        internal override System.Drawing.Drawing2D.GraphicsPath CreatePath(System.Drawing.RectangleF a)
        {
            float b = 0; float c = 0; float d = 0; float e = 0; float f;
            float ExpressionPower;
            // When this flag check passes, adjustment values are ignored and the depth is 38.542%
            // of the shorter side.
            if (Resources2.FeatureFlags.iew(13136))
            {
                b = a.X;
                c = a.Y;
                d = a.Width;
                e = a.Height;
                ExpressionPower = System.Math.Min(d, e);
                f = ExpressionPower * 38542 / 100000f;
            }
            else
            {
                b = a.X;
                c = a.Y;
                d = a.Width;
                e = a.Height;
                f = 0;

                // Adjustment values are scaled by 100000, so a first value of 50000 sets the depth
                // to half the height.
                if (ShapeContext.AdjustmentValues != null)
                {
                    if (ShapeContext.
                        AdjustmentValues.
                        Values.
                        Count > 0)
                    {
                        // Both branches scale by the height: when d > e, Min returns e, and
                        // otherwise Max returns e.
                        if (d > e)
                        {
                            ExpressionPower = System.Math.Min(d, e);
                            f = ExpressionPower *
                                System.Convert.ToSingle(ShapeContext.
                                AdjustmentValues.Values[0]) / 100000;
                        }
                        else
                        {
                            ExpressionPower = System.Math.Max(d, e);
                            f = ExpressionPower *
                                System.Convert.ToSingle(ShapeContext.
                                AdjustmentValues.Values[0]) / 100000;
                        }
                    }
                    else
                    {
                        // With an empty value list the default ratio 38542/100000 applies, the
                        // same as when there are no adjustments at all.
                        if (d > e)
                        {
                            ExpressionPower = System.Math.Min(d, e);
                            f = ExpressionPower * 38542 / 100000f;
                        }
                        else
                        {
                            ExpressionPower = System.Math.Max(d, e);
                            f = ExpressionPower * 38542 / 100000f;
                        }
                    }
                }
                else
                {
                    if (d > e)
                    {
                        ExpressionPower = System.Math.Min(d, e);
                        f = ExpressionPower * 38542 / 100000f;
                    }
                    else
                    {
                        ExpressionPower = System.Math.Max(d, e);
                        f = ExpressionPower * 38542 / 100000f;
                    }
                }
            }

            // halfGap is the vertical gap between the outer and inner ellipse, so x works out to
            // 2f, the inner vertical diameter, and y scales x by the width-to-height ratio. For
            // example, a 200x100 rectangle on the default ratio gives f 38.542, halfGap 11.458, x
            // 77.084 and y 154.168.
            float halfGap = a.Height / 2 - f;
            float x = e - 2 * halfGap;
            float y = x * d / e;



            var path =
               new System.Drawing.Drawing2D.GraphicsPath();

            // The array is reused on every pass; PointF is a struct, so AddLine receives copies of
            // the points.
            PointF[] points = new PointF[3];
            // Each of the 32 steps spans 11.25 degrees: points[0] and points[2] are tips on the
            // outer ellipse, and points[1] is the valley on the inner ellipse 5.625 degrees past
            // points[0]. Sine is negated so angles run counterclockwise on screen, where y grows
            // downward, and the int casts truncate coordinates to whole pixels.
            for (int i = 0;
                        i < 32; i++)
            {
                points[0] = new PointF(
                    (int)(b + d / 2 + System.Math.Cos(
                    Angles.
                    AngleMath.
                    DegreesToRadians(i * 360 / 32.0)
                    )
                    * d / 2),
                    (int)(c + e / 2 + -System.Math.Sin(
                    Angles.
                    AngleMath.
                    DegreesToRadians(i * 360 / 32.0)) *
                    e / 2));

                points[2] = new PointF((int)(b + d / 2 +
                    System.Math.Cos(
                    Angles.
                    AngleMath.
                    DegreesToRadians((i + 1) *
                    360 / 32.0)) * d / 2),
                    (int)(c + e / 2 + -System.Math.Sin(
                    Angles.
                    AngleMath.
                    DegreesToRadians((i + 1) *
                    360 / 32.0)) * e / 2));

                points[1] = new PointF((int)(b + d / 2 +
                    System.Math.Cos(Angles.
                    AngleMath.
                    DegreesToRadians(5.625 +
                    i * 360 / 32.0)) * y / 2),

                (int)(c + e / 2 + -System.Math.Sin(
                    Angles.
                    AngleMath.
                    DegreesToRadians(5.625 + i * 360 / 32.0))
                    * x / 2));

                // Successive AddLine calls join into one figure, whose last tip sits at 360
                // degrees, the angle where the first began; the figure is not explicitly closed.
                path.AddLine(points[0], points[1]);
                path.AddLine(points[1], points[2]);
            }

            return path;
        }
    }
}
