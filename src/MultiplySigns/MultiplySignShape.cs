using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;
using RenderTargets;
using Angles;

namespace MultiplySigns
{
    internal class MultiplySignShape : ShapeBase
    {
        internal MultiplySignShape(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
        }

        internal override GraphicsPath CreatePath(RectangleF a)
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            // The degree round trip gives back the diagonal angle atan(H/W) in radians. Width must
            // be non-zero.
            float num = (float)AngleMath.DegreesToRadians(AngleMath.RadiansToDegrees(Math.Atan(a.Height / a.Width)));
            PointF[] array = new PointF[12];
            float num2 = 0f;
            // num2 is the arm thickness in 1/100000 of the shorter side, with a default of
            // 24.153%.
            if (Style.ShapeAdjustments != null)
            {
                if (Style.ShapeAdjustments.rAXN0u5Ep.Count > 0)
                {
                    num2 = Math.Min(a.Width, a.Height) * Convert.ToSingle(Style.ShapeAdjustments.rAXN0u5Ep[0]) / 100000f;
                }
                else
                {
                    num2 = Math.Min(a.Width, a.Height) * 0.24153f;
                }
            }
            else
            {
                num2 = Math.Min(a.Width, a.Height) * 0.24153f;
            }
            // A thickness of zero or less yields two open diagonals across the 24%–76% box.
            if (num2 <= 0f)
            {
                array[0] = new PointF(0.24f * a.Width + Left, 0.24f * a.Height + Top);
                array[1] = new PointF(a.Width * 0.76f + Left, a.Height * 0.24f + Top);
                array[2] = new PointF(0.76f * a.Width + Left, a.Height * 0.76f + Top);
                array[3] = new PointF(0.24f * a.Width + Left, a.Height * 0.76f + Top);
                graphicsPath.AddLine(array[0], array[2]);
                graphicsPath.StartFigure();
                graphicsPath.AddLine(array[1], array[3]);
                graphicsPath.StartFigure();
                return graphicsPath;
            }
            float num3 = 0f;
            float num4 = 0f;
            float num5 = 0f;
            // Half the thickness is projected onto the diagonal's normal. num3 and num4 offset the
            // arm ends sideways from the inset corner (num6, num7).
            num5 = num2 / 2f;
            num3 = (float)((double)num5 * Math.Sin(num));
            num4 = (float)((double)num5 * Math.Cos(num));
            float num6 = 0.24f * a.Width;
            float num7 = 0.24f * a.Height;
            // num8 and num9 are where the arm edges cross the vertical and horizontal centre
            // lines. Half-width divided by cos or sin gives the intercept; for a square, num9 =
            // num5·√2.
            float num8 = num5 / (float)Math.Cos(num);
            float num9 = num5 / (float)Math.Sin(num);
            // Twelve points go clockwise from the upper-left arm end: top notch, upper-right end,
            // right notch, lower-right, bottom notch, lower-left, left notch.
            array[0] = new PointF(Left + num3 + num6, Top + num7 - num4);
            array[1] = new PointF(Left + a.Width / 2f, Top + a.Height / 2f - num8);
            array[2] = new PointF(Left + a.Width - num6 - num3, Top + num7 - num4);
            array[3] = new PointF(Left + a.Width - num6 + num3, Top + num7 + num4);
            array[4] = new PointF(Left + a.Width / 2f + num9, Top + a.Height / 2f);
            array[5] = new PointF(Left + a.Width - num6 + num3, Top + a.Height - (num7 + num4));
            array[6] = new PointF(Left + a.Width - num6 - num3, Top + a.Height - (num7 - num4));
            array[7] = new PointF(Left + a.Width / 2f, Top + a.Height / 2f + num8);
            array[8] = new PointF(Left + num6 + num3, Top + a.Height - (num7 - num4));
            array[9] = new PointF(Left + num6 - num3, Top + a.Height - (num7 + num4));
            array[10] = new PointF(Left + a.Width / 2f - num9, Top + a.Height / 2f);
            array[11] = new PointF(Left + num6 - num3, Top + num7 + num4);
            graphicsPath.AddLine(array[0], array[1]);
            graphicsPath.AddLine(array[1], array[2]);
            graphicsPath.AddLine(array[2], array[3]);
            graphicsPath.AddLine(array[3], array[4]);
            graphicsPath.AddLine(array[4], array[5]);
            graphicsPath.AddLine(array[5], array[6]);
            graphicsPath.AddLine(array[6], array[7]);
            graphicsPath.AddLine(array[7], array[8]);
            graphicsPath.AddLine(array[8], array[9]);
            graphicsPath.AddLine(array[9], array[10]);
            graphicsPath.AddLine(array[10], array[11]);
            graphicsPath.AddLine(array[11], array[0]);
            graphicsPath.CloseFigure();
            return graphicsPath;
        }
    }
}
