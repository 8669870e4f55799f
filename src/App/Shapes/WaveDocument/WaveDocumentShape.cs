/*
 * Builds a document outline in the bounds from three straight edges and one curved edge made of a
 * single cubic Bézier. Presets 1 and 4 curve the bottom edge, with its ends at 80% and 93% of the
 * height. Presets 2 and 3 curve the top edge, with its ends at 7% and 20%. Both control points lie
 * on the vertical centre line: one level with the 20% or 80% line and one 13% of the height
 * outside the box. Their order decides at which end the curve runs horizontal. Any other preset
 * leaves the path without segments.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;
using RenderTargets;
namespace App.Shapes.WaveDocument
{
    class WaveDocumentShape : ShapeBase
    {
        internal WaveDocumentShape(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
        }
        internal override GraphicsPath BuildPath(RectangleF bounds)
        {
            GraphicsPath GraphicsPath = new GraphicsPath();
            PointF[] points = new PointF[4];
            switch (ShapeContext.PresetType)
            {
                // Preset 3 curves the top edge from top+0.2h on the left to top+0.07h on the
                // right. With height 100 those ends are 20 and 7 below the top, and the controls
                // are 20 below and 13 above it.
                case 3:
                    points[0] = new PointF(bounds.X, bounds.Y + bounds.Height * 0.2f);
                    points[1] = new PointF(bounds.X + bounds.Width, bounds.Y + bounds.Height * 0.07f);
                    points[2] = new PointF(bounds.X + bounds.Width, bounds.Y + bounds.Height);
                    points[3] = new PointF(bounds.X, bounds.Y + bounds.Height);
                    PointF farControl3 = new PointF(bounds.X + bounds.Width / 2, bounds.Y - bounds.Height * 0.13f);
                    PointF nearControl3 = new PointF(bounds.X + bounds.Width / 2, bounds.Y + 0.2f * bounds.Height);
                    // The near control comes first, level with the start point, so the curve
                    // leaves the left corner horizontally before rising toward the far control
                    // above the box.
                    GraphicsPath.AddBezier(points[0], nearControl3, farControl3, points[1]);
                    GraphicsPath.AddLine(points[1], points[2]);
                    GraphicsPath.AddLine(points[2], points[3]);
                    // The remaining lines run down the right side, along the bottom and back up
                    // the left to the curve's start.
                    GraphicsPath.AddLine(points[3], points[0]);
                    break;
                // Preset 4 curves the bottom edge from the right end at top+0.93h to the left end
                // at top+0.8h. With height 100 the far control sits 113 below the top, which is 13
                // below the box.
                case 4:
                    points[0] = new PointF(bounds.X, bounds.Y);
                    points[1] = new PointF(bounds.X + bounds.Width, bounds.Y);
                    points[2] = new PointF(bounds.X + bounds.Width, bounds.Y + 0.93f * bounds.Height);
                    points[3] = new PointF(bounds.X, bounds.Y + 0.8f * bounds.Height);
                    PointF farControl4 = new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height * 1.13f);
                    PointF nearControl4 = new PointF(bounds.X + bounds.Width / 2, bounds.Y + 0.8f * bounds.Height);
                    GraphicsPath.AddLine(points[0], points[1]);
                    GraphicsPath.AddLine(points[1], points[2]);
                    // With the far control first, the curve leaves the right corner heading down.
                    // Because the near control is level with the left end, the curve reaches that
                    // end horizontally.
                    GraphicsPath.AddBezier(points[2], farControl4, nearControl4, points[3]);
                    GraphicsPath.AddLine(points[3], points[0]);
                    break;
                // Preset 1 mirrors preset 4: the right end is at 80% and the left end at 93% of
                // the height.
                case 1:
                    points[0] = new PointF(bounds.X, bounds.Y);
                    points[1] = new PointF(bounds.X + bounds.Width, bounds.Y);
                    points[2] = new PointF(bounds.X + bounds.Width, bounds.Y + 0.8f * bounds.Height);
                    points[3] = new PointF(bounds.X, bounds.Y + 0.93f * bounds.Height);
                    PointF farControl1 = new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height * 1.13f);
                    PointF nearControl1 = new PointF(bounds.X + bounds.Width / 2, bounds.Y + 0.8f * bounds.Height);
                    GraphicsPath.AddLine(points[0], points[1]);
                    GraphicsPath.AddLine(points[1], points[2]);
                    // With the near control first, the curve leaves the right corner horizontally
                    // and comes up to the left end from the far control below the box.
                    GraphicsPath.AddBezier(points[2], nearControl1, farControl1, points[3]);
                    GraphicsPath.AddLine(points[3], points[0]);
                    break;
                // Preset 2 mirrors preset 3 on the top edge, with the left end at 7% and the right
                // end at 20% of the height. The far control comes first, so the curve reaches the
                // right corner horizontally.
                case 2:
                    points[0] = new PointF(bounds.X, bounds.Y + bounds.Height * 0.07f);
                    points[1] = new PointF(bounds.X + bounds.Width, bounds.Y + bounds.Height * 0.2f);
                    points[2] = new PointF(bounds.X + bounds.Width, bounds.Y + bounds.Height);
                    points[3] = new PointF(bounds.X, bounds.Y + bounds.Height);
                    PointF farControl2 = new PointF(bounds.X + bounds.Width / 2, bounds.Y - bounds.Height * 0.13f);
                    PointF nearControl2 = new PointF(bounds.X + bounds.Width / 2, bounds.Y + 0.2f * bounds.Height);
                    GraphicsPath.AddBezier(points[0], farControl2, nearControl2, points[1]);
                    GraphicsPath.AddLine(points[1], points[2]);
                    GraphicsPath.AddLine(points[2], points[3]);
                    GraphicsPath.AddLine(points[3], points[0]);
                    break;
            }
            // For a preset type outside 1 to 4 nothing was added above, so the returned path has
            // no segments.
            GraphicsPath.CloseFigure();
            return GraphicsPath;
        }
    }
}
