/*
 * Builds a trapezoid in the bounds whose shorter parallel edge is inset by 20% of the width at
 * each end, which leaves it 60% as long as the longer edge. Presets 1 and 4 put the short edge at
 * the bottom and presets 2 and 3 put it at the top. Other values leave every point at (0,0).
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;
using RenderTargets;
namespace App.Shapes.FlowchartManualOperation
{
    class ManualOperationShape : ShapeBase
    {
        internal ManualOperationShape(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
        }
        internal override GraphicsPath BuildPath(RectangleF bounds)
        {
            float left = bounds.X, top = bounds.Y, width = bounds.Width, height = bounds.Height;
            PointF[] points = new PointF[4];
            switch (ShapeContext.PresetType)
            {
                case 1:
                case 4:
                    points[0] = new PointF(left, top);
                    points[1] = new PointF(left + width, top);
                    // Example: width 100 gives a bottom edge from left+80 back to left+20, which
                    // is 60 long under a 100-long top edge.
                    points[2] = new PointF(left + 0.8f * width, top + height);
                    points[3] = new PointF(left + 0.2f * width, top + height);
                    break;
                case 2:
                case 3:
                    points[0] = new PointF(left + bounds.Width * 0.2f, top);
                    points[1] = new PointF(left + width * 0.8f, top);
                    points[2] = new PointF(left + width, top + height);
                    points[3] = new PointF(left, top + height);
                    break;
            }
            GraphicsPath GraphicsPath = new GraphicsPath();
            GraphicsPath.AddPolygon(points);
            return GraphicsPath;
        }
    }
}
