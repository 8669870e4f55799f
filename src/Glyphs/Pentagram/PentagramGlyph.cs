/*
 * Builds a five-pointed star outline inside the given bounds. The bounds are stretched so the
 * star's outer points reach the original height and width. Inner points lie on a smaller ellipse
 * that is scaled in proportion. RenderContext.FlipMode picks the upright form (1 or 4) or the
 * vertically mirrored form (2 or 3). Any other value returns an empty path.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using AngleConversion;
using RenderTargets;
using EngineCore;
using Styling4;

namespace Glyphs.Pentagram
{
    internal class PentagramGlyph : ShapeBase
    {
        internal PentagramGlyph(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
        }

        /// <summary>
        /// Tips sit at 18° + 72°·i and notches at 54° + 72°·i. Each coordinate is cast to int,
        /// which truncates it toward zero.
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF bounds)
        {
            float x = bounds.X;
            float y = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;
            float inset = 0f;
            // Notch depth is fixed at 0.4 of the half-height; this shape reads no adjustment.
            inset = height / 2f * 0.4f;
            // Example: with a height of 100, the height becomes 200 / (1 + sin 54°) ≈ 110.56. The
            // bottom tips at 234° and 306° then land at y + 100 in the upright form.
            height = (float)(2f * height / (1.0 + System.Math.Sin(AngleMath.ToRadians(54.0))));
            width = (float)((double)width / System.Math.Cos(AngleMath.ToRadians(18.0)));
            // Margin is taken from the original bounds height, while innerHeight uses the
            // stretched one.
            float margin = bounds.Height / 2f - inset;
            // Continuing the example: margin = 50 − 20 = 30, so innerHeight = 110.56 − 60 = 50.56.
            float innerHeight = height - 2f * margin;
            float innerWidth = innerHeight * width / height;
            // Shifts x left by half of the added width. The centre x + width / 2 then equals the
            // original x + bounds.Width / 2.
            x = (float)((double)x - (double)width * (1.0 - System.Math.Cos(AngleMath.ToRadians(18.0))) / 2.0);
            GraphicsPath graphicsPath = new GraphicsPath();
            PointF[] points = new PointF[3];
            switch (RenderContext.FlipMode)
            {
                case 2:
                case 3:
                    for (int i = 0; i < 5; i++)
                    {
                        // Mirrored form: the y term is y + height − (…). This flips the star about
                        // the middle of the stretched height, so the tip at 90° moves to the
                        // bottom.
                        points[0] = new PointF((float)(int)(x + width / 2f + System.Math.Cos(AngleMath.ToRadians(18 + i * 72)) * width / 2d), (float)(int)(y + height - (height / 2f + -System.Math.Sin(AngleMath.ToRadians(18 + i * 72)) * height / 2d)));
                        points[1] = new PointF((float)(int)(x + width / 2f + System.Math.Cos(AngleMath.ToRadians(54 + i * 72)) * innerWidth / 2d), (float)(int)(y + height - (height / 2f + -System.Math.Sin(AngleMath.ToRadians(54 + i * 72)) * innerHeight / 2d)));
                        // At i = 4 the angle is 378°, the same as 18°. The tenth line ends on the
                        // first tip, but the figure is not explicitly closed.
                        points[2] = new PointF((float)(int)(x + width / 2f + System.Math.Cos(AngleMath.ToRadians(18 + (i + 1) * 72)) * width / 2d), (float)(int)(y + height - (height / 2f + -System.Math.Sin(AngleMath.ToRadians(18 + (i + 1) * 72)) * height / 2d)));
                        graphicsPath.AddLine(points[0], points[1]);
                        graphicsPath.AddLine(points[1], points[2]);
                    }
                    break;
                case 1:
                case 4:
                    for (int j = 0; j < 5; j++)
                    {
                        // Upright form: y grows as sin falls, so the tip at 90° (j = 1) lands on
                        // y.
                        points[0] = new PointF((float)(int)(x + width / 2f + System.Math.Cos(AngleMath.ToRadians(18 + j * 72)) * width / 2d), (float)(int)(y + height / 2f + -System.Math.Sin(AngleMath.ToRadians(18 + j * 72)) * height / 2d));
                        points[1] = new PointF((float)(int)(x + width / 2f + System.Math.Cos(AngleMath.ToRadians(54 + j * 72)) * innerWidth / 2d), (float)(int)(y + height / 2f + -System.Math.Sin(AngleMath.ToRadians(54 + j * 72)) * innerHeight / 2d));
                        points[2] = new PointF((float)(int)(x + width / 2f + System.Math.Cos(AngleMath.ToRadians(18 + (j + 1) * 72)) * width / 2d), (float)(int)(y + height / 2f + -System.Math.Sin(AngleMath.ToRadians(18 + (j + 1) * 72)) * height / 2d));
                        graphicsPath.AddLine(points[0], points[1]);
                        graphicsPath.AddLine(points[1], points[2]);
                    }
                    break;
            }
            return graphicsPath;
        }
    }
}
