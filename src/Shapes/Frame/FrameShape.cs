/*
 * Builds a square-cornered frame as two closed rectangles in one path. The outer rectangle sits at
 * the shape's bounds, and the inner one is inset by a border thickness taken from the first
 * adjustment value.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Shapes.Frame
{
    
    internal class FrameShape : EngineCore.ShapeBase
    {
        
        internal FrameShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : 
                base(context, left, top, style)
        {
        }

        
        /// <summary>
        /// When drawing the frame, the position comes from Left and Top, and only the width and
        /// height of bounds are read.
        /// </summary>
        internal override System.Drawing.Drawing2D.GraphicsPath CreatePath(System.Drawing.RectangleF bounds)
        {
            System.Drawing.Drawing2D.GraphicsPath path = default;
            System.Drawing.PointF[] points = default;
            float thickness = 0;
            path = new System.Drawing.Drawing2D.GraphicsPath();
            points = new System.Drawing.PointF[8];
            thickness = 0;
            if (ShapeContext.AdjustmentValues is object)
            {
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    // The adjustment value is a fraction of the shorter side in units of 100000: a
                    // 200 by 100 box with 12500 gets a thickness of 100 × 0.125 = 12.5.
                    thickness = System.Math.Min(bounds.Width, bounds.Height) * System.Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f;
                }
                else
                {
                    // Without an adjustment value, the thickness is 13 percent of the height
                    // rather than of the shorter side, so 200 by 100 gives 13 and 100 by 200 gives
                    // 26.
                    thickness = bounds.Height * 0.13F;
                }
            }
            else
            {
                thickness = bounds.Height * 0.13F;
            }

            // With zero or negative thickness, the whole bounds rectangle is returned with no
            // hole. Note that bounds' own position is used here, not Left and Top.
            if (thickness <= 0)
            {
                path.AddRectangle(bounds);
                path.CloseFigure();
                return path;
            }

            // The outer corners run clockwise from the top left and are closed as the first
            // figure.
            points[0] = new System.Drawing.PointF(Left, Top);
            points[1] = new System.Drawing.PointF(bounds.Width + Left, Top);
            points[2] = new System.Drawing.PointF(bounds.Width + Left, bounds.Height + Top);
            points[3] = new System.Drawing.PointF(Left, bounds.Height + Top);
            // The inner corners are the outer ones moved inward by thickness on both axes.
            points[4] = new System.Drawing.PointF(thickness + Left, thickness + Top);
            points[5] = new System.Drawing.PointF(bounds.Width - thickness + Left, thickness + Top);
            points[6] = new System.Drawing.PointF(bounds.Width - thickness + Left, bounds.Height - thickness + Top);
            points[7] = new System.Drawing.PointF(thickness + Left, bounds.Height - thickness + Top);
            path.AddLine(points[0], points[1]);
            path.AddLine(points[1], points[2]);
            path.AddLine(points[2], points[3]);
            path.AddLine(points[3], points[0]);
            path.CloseFigure();
            // The inner rectangle is closed as a second figure, which GraphicsPath's default
            // Alternate fill mode treats as a hole in the outer one.
            path.AddLine(points[4], points[5]);
            path.AddLine(points[5], points[6]);
            path.AddLine(points[6], points[7]);
            path.AddLine(points[7], points[4]);
            path.CloseFigure();
            return path;
        }
    }
}
