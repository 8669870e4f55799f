/*
 * Builds a spiked 24-point polygon inside the given bounds from fixed fractions of its width and
 * height. The outline scales with any rectangle, and GraphicsPath.AddPolygon closes it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;
using EngineCore;
using Styling4;

namespace Glyphs.Spiked
{
    /// <summary>
    /// Shape whose outline comes entirely from CreatePath; it reads no adjustments or flip mode.
    /// </summary>
    internal class SpikedPolygonGlyph : ShapeBase
    {
        internal SpikedPolygonGlyph(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
        }

        /// <summary>
        /// Each vertex is x + fx * width and y + fy * height. Example: for bounds (0, 0, 100, 100),
        /// points[1] is (33.69, 29.16). A zero-sized bounds collapses every vertex onto (x, y).
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF bounds)
        {
            float x = bounds.X;
            float y = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;
            PointF[] points = new PointF[24];
            points[0] = new PointF(x + 0.015f * width, y + 0.105f * height);
            points[1] = new PointF(x + 0.3369f * width, y + 0.2916f * height);
            points[2] = new PointF(x + 0.3841f * width, y + 0.105f * height);
            points[3] = new PointF(x + 0.5f * width, y + 0.2682f * height);
            // This vertex touches the top edge; points[10] touches the right, points[16] the
            // bottom and points[22] the left, so the outline spans the full bounds.
            points[4] = new PointF(x + 0.6717f * width, 0f * height + y);
            points[5] = new PointF(x + 0.6545f * width, y + 0.2478f * height);
            points[6] = new PointF(x + 0.8519f * width, y + 0.207f * height);
            points[7] = new PointF(x + 0.7725f * width, y + 0.3382f * height);
            points[8] = new PointF(x + 0.9742f * width, y + 0.3761f * height);
            points[9] = new PointF(x + 0.8155f * width, y + 0.484f * height);
            points[10] = new PointF(x + width, y + 0.6152f * height);
            points[11] = new PointF(x + 0.779f * width, y + 0.6006f * height);
            points[12] = new PointF(x + 0.8412f * width, y + 0.8367f * height);
            points[13] = new PointF(x + 0.6502f * width, y + 0.6706f * height);
            points[14] = new PointF(x + 0.6137f * width, y + 0.9155f * height);
            points[15] = new PointF(x + 0.4871f * width, y + 0.691f * height);
            points[16] = new PointF(x + 0.3927f * width, y + height);
            points[17] = new PointF(x + 0.3562f * width, y + 0.7201f * height);
            points[18] = new PointF(x + 0.221f * width, y + 0.8192f * height);
            points[19] = new PointF(x + 0.2618f * width, y + 0.6443f * height);
            points[20] = new PointF(x + 0.0064f * width, y + 0.6764f * height);
            points[21] = new PointF(x + 0.1695f * width, y + 0.5481f * height);
            points[22] = new PointF(0f * width + x, y + 0.3994f * height);
            points[23] = new PointF(x + 0.2124f * width, y + 0.3557f * height);
            // The vertex order defines the outline, so entries cannot be reordered without
            // changing the shape.
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.AddPolygon(points);
            return graphicsPath;
        }
    }
}
