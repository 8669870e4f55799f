/*
 * Builds, without painting, a parallelogram outline for the caller, with the slanted sides leaning
 * one way for preset types 1 and 3 and the other way for 2 and 4. The horizontal offset of the
 * slant is 30% of the shorter side of the bounds.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;
using RenderTargets;
namespace App.Shapes.FlowchartData
{
    class FlowchartDataShape : ShapeBase
    {
        internal FlowchartDataShape(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
        }
        internal override GraphicsPath BuildPath(RectangleF bounds)
        {
            PointF[] points = new PointF[4];
            // Example: bounds of 200 by 100 give an inset of 30, so for preset 1 the top edge runs
            // from Left+30 to Left+200 and the bottom edge from Left to Left+170.
            float inset = 0.3f * System.Math.Min(bounds.Width, bounds.Height);
            // For any other preset type the four points stay at (0,0), so the polygon collapses to
            // a single point.
            switch (ShapeContext.PresetType)
            {
                case 1:
                case 3:
                    // Points are offset by Left and Top rather than bounds.X and
                    // bounds.Y. Only the width and height of bounds are used.
                    points[0] = new PointF(inset + Left, Top);
                    points[1] = new PointF(bounds.Width + Left, Top);
                    points[2] = new PointF(bounds.Width - inset + Left, bounds.Height + Top);
                    points[3] = new PointF(Left, bounds.Height + Top);
                    break;
                case 2:
                case 4:
                    points[0] = new PointF(Left, Top);
                    points[1] = new PointF(bounds.Width - inset + Left, Top);
                    points[2] = new PointF(bounds.Width + Left, bounds.Height + Top);
                    points[3] = new PointF(inset + Left, bounds.Height + Top);
                    break;
            }
            GraphicsPath GraphicsPath = new GraphicsPath();
            GraphicsPath.AddPolygon(points);
            return GraphicsPath;
        }
    }
}
