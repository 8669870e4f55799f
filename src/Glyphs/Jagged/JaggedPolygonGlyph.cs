/*
 * Builds a jagged 28-point polygon inside the given bounds from fixed fractions of the bounds
 * width and height. The outline scales with any rectangle, and GraphicsPath.AddPolygon closes it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;
using EngineCore;
using Styling4;

namespace Glyphs.Jagged
{
    /// <summary>
    /// Shape whose outline comes entirely from CreatePath; it reads no adjustments or flip mode.
    /// </summary>
    internal class JaggedPolygonGlyph : ShapeBase
    {
        internal JaggedPolygonGlyph(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
        }

        /// <summary>
        /// Each vertex is x + fx * width and y + fy * height, with fx and fy fixed between 0 and 1.
        /// Example: for bounds (10, 20, 200, 100), points[1] is (60.32, 56.41).
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF bounds)
        {
            float x = bounds.X;
            float y = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;
            PointF[] points = new PointF[28];
            points[0] = new PointF(x + 0.0557f * width, y + 0.3832f * height);
            points[1] = new PointF(x + 0.2516f * width, y + 0.3641f * height);
            points[2] = new PointF(x + 0.2103f * width, y + 0.1712f * height);
            points[3] = new PointF(x + 0.3979f * width, y + 0.2962f * height);
            points[4] = new PointF(x + 0.4516f * width, y + 0.0898f * height);
            points[5] = new PointF(x + 0.532f * width, y + 0.2038f * height);
            // This vertex touches the top edge; points[10] touches the right, points[22] the
            // bottom and points[26] the left, so the outline spans the full bounds.
            points[6] = new PointF(x + 0.6866f * width, 0f * height + y);
            points[7] = new PointF(x + 0.6742f * width, y + 0.269f * height);
            points[8] = new PointF(x + 0.8351f * width, y + 0.1495f * height);
            points[9] = new PointF(x + 0.7588f * width, y + 0.3044f * height);
            points[10] = new PointF(x + width, y + 0.3098f * height);
            points[11] = new PointF(x + 0.7876f * width, y + 0.4375f * height);
            points[12] = new PointF(x + 0.8474f * width, y + 0.5245f * height);
            points[13] = new PointF(x + 0.7588f * width, y + 0.5734f * height);
            points[14] = new PointF(x + 0.8742f * width, y + 0.7228f * height);
            points[15] = new PointF(x + 0.6784f * width, y + 0.6658f * height);
            points[16] = new PointF(x + 0.6928f * width, y + 0.8043f * height);
            points[17] = new PointF(x + 0.5649f * width, y + 0.7391f * height);
            points[18] = new PointF(x + 0.5402f * width, y + 0.875f * height);
            points[19] = new PointF(x + 0.4598f * width, y + 0.8043f * height);
            points[20] = new PointF(x + 0.4062f * width, y + 0.913f * height);
            points[21] = new PointF(x + 0.3505f * width, y + 0.8397f * height);
            points[22] = new PointF(x + 0.2287f * width, y + height);
            points[23] = new PointF(x + 0.2247f * width, y + 0.8451f * height);
            points[24] = new PointF(x + 0.0619f * width, y + 0.8261f * height);
            points[25] = new PointF(x + 0.1567f * width, y + 0.712f * height);
            points[26] = new PointF(0f * width + x, y + 0.5978f * height);
            points[27] = new PointF(x + 0.1835f * width, y + 0.538f * height);
            // The vertex order decides the outline, so reordering entries changes the shape rather
            // than just relabelling it.
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.AddPolygon(points);
            return graphicsPath;
        }
    }
}
