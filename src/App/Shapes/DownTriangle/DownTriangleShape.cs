using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;
using RenderTargets;
namespace App.Shapes.DownTriangle
{
    class DownTriangleShape : ShapeBase
    {
        internal DownTriangleShape(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
        }
        /// <summary>
        /// The triangle always points down and ignores PresetType. The apex sits at the middle of
        /// the bottom edge.
        /// </summary>
        internal override GraphicsPath BuildPath(RectangleF bounds)
        {
            float left = bounds.X, top = bounds.Y, width = bounds.Width, height = bounds.Height;
            PointF[] points = new PointF[3];
            points[0] = new PointF(left, top);
            points[1] = new PointF(left + width, top);
            points[2] = new PointF(left + width / 2, top + height);
            GraphicsPath GraphicsPath = new GraphicsPath();
            GraphicsPath.AddPolygon(points);
            return GraphicsPath;
        }
    }
}
