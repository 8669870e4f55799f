/*
 * Builds a cross-shaped outline: a rectangle with an r by r square cut out of each corner.
 * CreatePath derives r from the rectangle's smaller side and the first adjustment value, or from a
 * default fraction of 0.24. It then traces twelve points clockwise, starting at the top-left
 * notch. When r is not positive, it returns the plain rectangle instead.
 */
using RenderTargets;
using EngineCore;
using Styling4;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Shapes.CutCorner
{
    class CutCornerShape : ShapeBase
    {
        internal CutCornerShape(RenderContext context, Single left, Single top, ShapeStyle style) : base(context, left, top, style) 
        {
            Runtime3.Bootstrap.Initialize();
        }

        internal override GraphicsPath CreatePath(RectangleF rect)
        {
            GraphicsPath path = null;
            PointF[] points = null;
            Single r = 0.0f;

            if (Resources2.FeatureFlags.iew(12384))
            {
            }
            else
            {
                path = new GraphicsPath();
                points = new PointF[12]; 

                if (ShapeContext.AdjustmentValues != null)
                    if (ShapeContext.AdjustmentValues.Values.Count > 0)
                        r = Math.Min(rect.Width, rect.Height) * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000;
                    else
                        r = Math.Min(rect.Width, rect.Height) * 0.24f;
                else
                    r = Math.Min(rect.Width, rect.Height) * 0.24f;

                // A zero or negative r returns the unmodified rectangle early. That rectangle is
                // placed at rect's own X and Y rather than at Left and Top.
                if (r <= 0)
                {
                    path.AddRectangle(rect);
                    path.CloseFigure();
                    return path;
                }
            }
            // Each corner contributes three points: an edge point on one side, the inner notch
            // corner, and an edge point on the next side. With Left and Top at 0 and the example r
            // of 10, points 0 to 2 are (0,10), (10,10) and (10,0).
            points[0] = new PointF(Left, r + Top);
            points[1] = new PointF(r + Left, r + Top);
            points[2] = new PointF(r + Left, Top);
            points[3] = new PointF(rect.Width - r + Left, Top);
            points[4] = new PointF(rect.Width - r + Left, r + Top);
            points[5] = new PointF(rect.Width + Left, r + Top);
            points[6] = new PointF(rect.Width + Left, rect.Height - r + Top);
            points[7] = new PointF(rect.Width - r + Left, rect.Height - r + Top);
            points[8] = new PointF(rect.Width - r + Left, rect.Height + Top);
            points[9] = new PointF(r + Left, rect.Height + Top);
            points[10] = new PointF(r + Left, rect.Height - r + Top);
            points[11] = new PointF(Left, rect.Height - r + Top);
            path.AddLine(points[0], points[1]);
            path.AddLine(points[1], points[2]);
            path.AddLine(points[2], points[3]);
            path.AddLine(points[3], points[4]);
            path.AddLine(points[4], points[5]);
            path.AddLine(points[5], points[6]);
            path.AddLine(points[6], points[7]);
            path.AddLine(points[7], points[8]);
            path.AddLine(points[8], points[9]);
            path.AddLine(points[9], points[10]);
            path.AddLine(points[10], points[11]);
            path.AddLine(points[11], points[0]);
            path.CloseFigure();

            return path;
        }
    }
}
