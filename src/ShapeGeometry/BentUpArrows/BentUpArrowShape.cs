using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Adjustments;
using RenderTargets;
using EngineCore;
using Styling4;

namespace ShapeGeometry.BentUpArrows
{
    /// <summary>
    /// Bent-up arrow built from a nine-point polygon. The head's outer edge, from points 0 to 2, is
    /// twice headHalfWidth wide, and the stem is thickness wide.
    /// </summary>
    internal class BentUpArrowShape : ShapeBase
    {
        internal BentUpArrowShape(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
        }

        /// <summary>
        /// Adjustment values are fractions of 21600 of the width (first two) or the height (third).
        /// Missing values fall back to fixed fractions.
        /// </summary>
        internal override GraphicsPath BuildPath(RectangleF a)
        {
            float left = a.X;
            float top = a.Y;
            float width = a.Width;
            float height = a.Height;
            float thickness = 0f;
            float headHalfWidth = 0f;
            float headHeight = 0f;
            float adjust1 = 0f;
            float adjust2 = 0f;
            float adjust3 = 0f;
            if (RenderContext.ShapeAdjustments.Values.Count == 3)
            {
                adjust1 = width * (Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
                adjust2 = width * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
                adjust3 = height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetValue()) / 21600f;
            }
            else if (RenderContext.ShapeAdjustments.Values.Count == 2)
            {
                adjust1 = width * 0.41351852f;
                adjust2 = width * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
                adjust3 = height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
            }
            else if (RenderContext.ShapeAdjustments.Values.Count == 1)
            {
                adjust1 = width * (Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
                adjust2 = width * 0.8565278f;
                adjust3 = height * 0.33185184f;
            }
            else
            {
                adjust1 = width * 0.41351852f;
                adjust2 = width * 0.8565278f;
                adjust3 = height * 0.33185184f;
            }
            // Worked example with the defaults and width 100: adjust1 = 41.35 and adjust2 = 85.65.
            // So thickness = 100 - 41.35 - 2 * 14.35 = 29.95, and headHalfWidth = 14.35 + 14.98 =
            // 29.33.
            thickness = width - adjust1 - 2f * (width - adjust2);
            headHalfWidth = width - adjust2 + thickness / 2f;
            headHeight = adjust3;
            GraphicsPath path = new GraphicsPath();
            // This always equals width - adjust2, which is the gap from the head's outer edge to
            // the stem. In the example it is 14.35.
            float stemOffset = headHalfWidth - thickness / 2f;
            PointF[] points = new PointF[9];
            // Directions 1 to 4 mirror the same outline vertically and horizontally. Any other
            // value leaves all nine points at the origin, which gives a degenerate polygon.
            switch (RenderContext.PresetType)
            {
            case 1:
                points[0] = new PointF(left + (width - 2f * headHalfWidth), top + headHeight);
                points[1] = new PointF(left + (width - headHalfWidth), top);
                points[2] = new PointF(left + width, top + headHeight);
                points[3] = new PointF(left + (width - stemOffset), top + headHeight);
                points[4] = new PointF(left + (width - stemOffset), top + height);
                points[5] = new PointF(left, top + height);
                points[6] = new PointF(left, top + (height - thickness));
                points[7] = new PointF(left + (width - thickness - stemOffset), top + (height - thickness));
                points[8] = new PointF(left + (width - thickness - stemOffset), top + headHeight);
                break;
            case 2:
                points[0] = new PointF(left + (width - 2f * headHalfWidth), top + height - headHeight);
                points[1] = new PointF(left + (width - headHalfWidth), top + height);
                points[2] = new PointF(left + width, top + height - headHeight);
                points[3] = new PointF(left + (width - stemOffset), top + height - headHeight);
                points[4] = new PointF(left + (width - stemOffset), top);
                points[5] = new PointF(left, top);
                points[6] = new PointF(left, top + thickness);
                points[7] = new PointF(left + (width - thickness - stemOffset), top + thickness);
                points[8] = new PointF(left + (width - thickness - stemOffset), top + height - headHeight);
                break;
            case 3:
                points[0] = new PointF(left + 2f * headHalfWidth, top + height - headHeight);
                points[1] = new PointF(left + headHalfWidth, top + height);
                points[2] = new PointF(left, top + height - headHeight);
                points[3] = new PointF(left + stemOffset, top + height - headHeight);
                points[4] = new PointF(left + stemOffset, top);
                points[5] = new PointF(left + width, top);
                points[6] = new PointF(left + width, top + thickness);
                points[7] = new PointF(left + thickness + stemOffset, top + thickness);
                points[8] = new PointF(left + thickness + stemOffset, top + height - headHeight);
                break;
            case 4:
                points[0] = new PointF(left + 2f * headHalfWidth, top + headHeight);
                points[1] = new PointF(left + headHalfWidth, top);
                points[2] = new PointF(left, top + headHeight);
                points[3] = new PointF(left + stemOffset, top + headHeight);
                points[4] = new PointF(left + stemOffset, top + height);
                points[5] = new PointF(left + width, top + height);
                points[6] = new PointF(left + width, top + height - thickness);
                points[7] = new PointF(left + thickness + stemOffset, top + height - thickness);
                points[8] = new PointF(left + thickness + stemOffset, top + headHeight);
                break;
            }
            path.AddPolygon(points);
            return path;
        }
    }
}
