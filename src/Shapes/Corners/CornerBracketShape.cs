/*
 * Builds the outline of an L-shaped corner bracket whose leg ends are cut along the diagonal
 * between the two far corners. The two adjustment values set the leg thicknesses as fractions of
 * the shorter side, and PresetType sets which of the four corners the bracket sits in. A first
 * thickness that is not positive gives a rectangle instead, and raw values adding to exactly
 * 100000 give a triangle.
 */
using EngineCore;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace Shapes.Corners
{
    internal class CornerBracketShape : ShapeBase
    {
        internal CornerBracketShape(RenderTargets.RenderContext a, float b, float c, Styling4.ShapeStyle e) : base(a, b, c, e)
        {
        }

        internal override GraphicsPath CreatePath(RectangleF a)
        {
            GraphicsPath path;
            PointF[] points;
            float num6;
            float num;
            float num2;
            path = new GraphicsPath();
            points = new PointF[6];
            num6 = 0f;
            num = 0f;
            num2 = 0f;
            // A list holding exactly one value keeps the default for Values[1].
            if (ShapeContext.AdjustmentValues != null && ShapeContext.AdjustmentValues.Values.Count > 0)
            {
                num = Math.Min(a.Width, a.Height) * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f;
                float second = ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) : 33333f;
                num2 = Math.Min(a.Width, a.Height) * second / 100000f;
                // num6 adds the raw values, not the scaled thicknesses. Without adjustment values
                // it stays 0, so the triangle case cannot occur.
                num6 = Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) + second;
            }
            else
            {
                // The defaults give each leg a third of the shorter side.
                num = Math.Min(a.Width, a.Height) * 0.33333f;
                num2 = Math.Min(a.Width, a.Height) * 0.33333f;
            }
            // A zero width or height makes num zero, so this return also comes before the
            // divisions by a.Height and a.Width below.
            if ((double)num <= 0.0)
            {
                path.AddRectangle(a);
                path.CloseFigure();
                return path;
            }
            // When the raw values add to 100000, every preset returns the triangle top-left,
            // top-right, bottom-left, without CloseFigure. For a square box this is exactly where
            // the inner corner lands on the diagonal.
            if ((double)num6 == 100000.0)
            {
                points[0] = new PointF(Left, Top);
                points[1] = new PointF(a.Width + Left, Top);
                points[2] = new PointF(Left, a.Height + Top);
                path.AddLine(points[0], points[1]);
                path.AddLine(points[1], points[2]);
                path.AddLine(points[2], points[0]);
                return path;
            }
            // num4 is the x of the top-right to bottom-left diagonal at depth num, and num5 is its
            // y at x = num2. A 100 by 100 box with default thicknesses of 33.33 makes both 66.67,
            // so preset 1 gives (0,0), (100,0), (66.67,33.33), (33.33,33.33), (33.33,66.67),
            // (0,100).
            float num4 = (a.Height - num) * a.Width / a.Height;
            float num5 = (a.Width - num2) * a.Height / a.Width;
            // Presets 2, 3 and 4 mirror preset 1 into the bottom-left, bottom-right and top-right
            // corners. Any other value leaves all six points at (0,0).
            switch (ShapeContext.PresetType)
            {
                case 1:
                    points[0] = new PointF(Left, Top);
                    points[1] = new PointF(a.Width + Left, Top);
                    points[2] = new PointF(num4 + Left, num + Top);
                    points[3] = new PointF(num2 + Left, num + Top);
                    points[4] = new PointF(num2 + Left, num5 + Top);
                    points[5] = new PointF(Left, a.Height + Top);
                    break;
                case 2:
                    points[0] = new PointF(Left, Top);
                    points[1] = new PointF(num2 + Left, a.Height - num5 + Top);
                    points[2] = new PointF(num2 + Left, a.Height - num + Top);
                    points[3] = new PointF(num4 + Left, a.Height - num + Top);
                    points[4] = new PointF(a.Width + Left, a.Height + Top);
                    points[5] = new PointF(Left, a.Height + Top);
                    break;
                case 3:
                    points[0] = new PointF(Left + a.Width, Top);
                    points[1] = new PointF(a.Width + Left, Top + a.Height);
                    points[2] = new PointF(Left, a.Height + Top);
                    points[3] = new PointF(a.Width - num4 + Left, a.Height - num + Top);
                    points[4] = new PointF(a.Width - num2 + Left, a.Height - num + Top);
                    points[5] = new PointF(Left + a.Width - num2, a.Height - num5 + Top);
                    break;
                case 4:
                    points[0] = new PointF(Left, Top);
                    points[1] = new PointF(a.Width + Left, Top);
                    points[2] = new PointF(a.Width + Left, a.Height + Top);
                    points[3] = new PointF(a.Width - num2 + Left, num5 + Top);
                    points[4] = new PointF(a.Width - num2 + Left, num + Top);
                    points[5] = new PointF(a.Width - num4 + Left, num + Top);
                    break;
            }
            path.AddLine(points[0], points[1]);
            path.AddLine(points[1], points[2]);
            path.AddLine(points[2], points[3]);
            path.AddLine(points[3], points[4]);
            path.AddLine(points[4], points[5]);
            path.AddLine(points[5], points[0]);
            path.CloseFigure();
            return path;
        }
    }
}
