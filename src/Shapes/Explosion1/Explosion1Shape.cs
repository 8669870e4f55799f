/*
 * Maps a fixed 24-point jagged outline onto any rectangle it is given, so the same starburst can
 * be drawn at any position and size. Each vertex is stored as a fraction of the width and height
 * and added to the rectangle's top-left corner. The points are then joined into one closed polygon
 * path. The constructor only forwards the render context, position and style to the base class.
 */
namespace Shapes.Explosion1
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using RenderTargets;
    using EngineCore;
    using Styling4;

    internal class Explosion1Shape : EngineCore.ShapeBase
    {
        internal Explosion1Shape(RenderContext context, float x, float y, ShapeStyle style)
            : base(context, x, y, style)
        {
        }

        /// <summary>
        /// Every fraction lies between 0 and 1, and the extremes are reached (P23 at x 0, P11 at x
        /// 1, P5 at y 0, P17 at y 1), so the star touches all four sides of bounds. For example,
        /// bounds (10, 20, 200, 100) put P5 at (144.34, 20) and P11 at (210, 81.52).
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF bounds)
        {
            float left = bounds.X;
            float top = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;

            // 每个点的坐标都基于 bounds.X, bounds.Y, bounds.Width, bounds.Height 进行相对计算
            PointF[] points = new PointF[]
            {
                new PointF(left + 0.015f * width, top + 0.105f * height),  // P1
                new PointF(left + 0.3369f * width, top + 0.2916f * height),  // P2
                new PointF(left + 0.3841f * width, top + 0.105f * height),   // P3
                new PointF(left + 0.5f * width, top + 0.2682f * height),     // P4
                new PointF(left + 0.6717f * width, top + 0f * height),       // P5
                new PointF(left + 0.6545f * width, top + 0.2478f * height),  // P6
                new PointF(left + 0.8519f * width, top + 0.207f * height),   // P7
                new PointF(left + 0.7725f * width, top + 0.3382f * height),  // P8
                new PointF(left + 0.9742f * width, top + 0.3761f * height),  // P9
                new PointF(left + 0.8155f * width, top + 0.484f * height),   // P10
                new PointF(left + 1f * width, top + 0.6152f * height),       // P11
                new PointF(left + 0.779f * width, top + 0.6006f * height),   // P12
                new PointF(left + 0.8412f * width, top + 0.8367f * height),  // P13
                new PointF(left + 0.6502f * width, top + 0.6706f * height),  // P14
                new PointF(left + 0.6137f * width, top + 0.9155f * height),  // P15
                new PointF(left + 0.4871f * width, top + 0.691f * height),   // P16
                new PointF(left + 0.3927f * width, top + 1f * height),       // P17
                new PointF(left + 0.3562f * width, top + 0.7201f * height),  // P18
                new PointF(left + 0.221f * width, top + 0.8192f * height),   // P19
                new PointF(left + 0.2618f * width, top + 0.6443f * height),  // P20
                new PointF(left + 0.0064f * width, top + 0.6764f * height),  // P21
                new PointF(left + 0.1695f * width, top + 0.5481f * height),  // P22
                new PointF(left + 0f * width, top + 0.3994f * height),       // P23
                new PointF(left + 0.2124f * width, top + 0.3557f * height)   // P24
            };

            // AddPolygon closes the figure from P24 back to P1. Odd points are the outer spikes
            // and even points are the notches between them, so reordering the points would cross
            // the outline. Zero width or height collapses every point onto a line.
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(points);
            return path;
        }
    }
}
