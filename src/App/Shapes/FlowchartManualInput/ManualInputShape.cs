/*
 * Builds a four-sided outline in the bounds by moving one corner up or down by 20% of the height,
 * which slopes one horizontal edge. Each preset type from 1 to 4 moves a different corner, and any
 * other value leaves all four points at (0,0).
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;
using RenderTargets;
namespace App.Shapes.FlowchartManualInput
{
    class ManualInputShape : ShapeBase
    {
        internal ManualInputShape(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
        }
        internal override GraphicsPath BuildPath(RectangleF bounds)
        {
            float left = bounds.X, top = bounds.Y, width = bounds.Width, height = bounds.Height;
            PointF[] points = new PointF[4];
            switch (ShapeContext.PresetType)
            {
                // Preset 3 raises the bottom-right corner: for height 50 it sits at top+40, so the
                // right edge is 40 tall while the left edge stays 50.
                case 3:
                    points[0] = new PointF(left, top);
                    points[1] = new PointF(left + width, top);
                    points[2] = new PointF(left + width, top + 0.8f * height);
                    points[3] = new PointF(left, top + height);
                    break;
                // Preset 4 lowers the top-right corner by a fifth of the height, so the top edge
                // slopes down to the right.
                case 4:
                    points[0] = new PointF(left, top);
                    points[1] = new PointF(left + width, top + 0.2f * bounds.Height);
                    points[2] = new PointF(left + width, top + height);
                    points[3] = new PointF(left, top + height);
                    break;
                // Preset 1 lowers the top-left corner instead, so the top edge slopes up to the
                // right.
                case 1:
                    points[0] = new PointF(left, top + 0.2f * height);
                    points[1] = new PointF(left + width, top);
                    points[2] = new PointF(left + width, top + height);
                    points[3] = new PointF(left, top + height);
                    break;
                // Preset 2 raises the bottom-left corner, shortening the left edge.
                case 2:
                    points[0] = new PointF(left, top);
                    points[1] = new PointF(left + width, top);
                    points[2] = new PointF(left + width, top + height);
                    points[3] = new PointF(left, top + 0.8f * height);
                    break;
            }
            GraphicsPath GraphicsPath = new GraphicsPath();
            // AddPolygon closes the figure from the last point back to the first.
            GraphicsPath.AddPolygon(points);
            return GraphicsPath;
        }
    }
}
