/*
 * Builds a closed ten-vertex outline as a GraphicsPath, sized to a given width and height and
 * anchored at the shape's own Left and Top. The constructor hands its arguments to ShapeBase and
 * then calls Bootstrap.Initialize.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using RenderTargets;
using EngineCore;
using Styling4;
using Runtime3;
using App.Shapes.DiagonalStripe;
using Annotations.Rendering;
using Resources2;
using App.Shapes;
namespace App.Shapes.Polygon
{
    internal class OctagonShape : EngineCore.ShapeBase
    {
        internal OctagonShape(RenderContext context, float x, float y, ShapeStyle style)
            : base(context, x, y, style)
        {
            Bootstrap.Initialize();
        }

        /// <summary>
        /// The path starts at the stored origin (Left, Top) and not at bounds.X/Y. Only
        /// the width and height are taken from bounds.
        /// </summary>
        internal override GraphicsPath BuildPolygonPath(RectangleF bounds)
        {
            // When FeatureFlags.iew returns true for 12392, the method returns null, the default
            // for a reference type, instead of a path, so callers get no geometry.
            if (FeatureFlags.iew(12392)) return default(GraphicsPath);

            GraphicsPath path = new GraphicsPath();
            float left = this.Left;
            float top = this.Top;
            float width = bounds.Width;
            float height = bounds.Height;
            // Vertices run clockwise from the top edge as fractions of width and height. For
            // example, with width 100 and height 50 at (0,0), points[0] is (34,0), points[2] is
            // (90,9.5), points[3] is (100,25) and points[8] is (0,25).
            PointF[] points = new PointF[10];
            points[0] = new PointF(left + 0.34f * width, top);
            points[1] = new PointF(left + 0.66f * width, top);
            points[2] = new PointF(left + 0.90f * width, top + 0.19f * height);
            points[3] = new PointF(left + width, top + 0.5f * height);
            points[4] = new PointF(left + 0.90f * width, top + 0.81f * height);
            points[5] = new PointF(left + 0.66f * width, top + height);
            points[6] = new PointF(left + 0.34f * width, top + height);
            points[7] = new PointF(left + 0.10f * width, top + 0.81f * height);
            points[8] = new PointF(left, top + 0.5f * height);
            points[9] = new PointF(left + 0.10f * width, top + 0.19f * height);
            // Each AddLine joins consecutive vertices, and the last one returns to points[0].
            // CloseFigure then seals the figure, so fills and strokes treat it as one closed
            // outline.
            path.AddLine(points[0], points[1]);
            path.AddLine(points[1], points[2]);
            path.AddLine(points[2], points[3]);
            path.AddLine(points[3], points[4]);
            path.AddLine(points[4], points[5]);
            path.AddLine(points[5], points[6]);
            path.AddLine(points[6], points[7]);
            path.AddLine(points[7], points[8]);
            path.AddLine(points[8], points[9]);
            path.AddLine(points[9], points[0]);
            path.CloseFigure();
            return path;
        }
    }
}
