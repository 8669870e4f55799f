/*
 * Builds the outline of a two-headed vertical arrow as a GraphicsPath, sized from a bounding
 * rectangle and shifted by OffsetX and OffsetY. CreatePath reads up to two adjustment values from
 * ShapeContext to set the shaft width and how far each head reaches, and uses defaults when they
 * are absent. Two degenerate sizes get simple line shapes instead. Otherwise the preset type picks
 * the point layout, and the ten points are joined into one closed figure.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;
using System.Windows.Forms;
using UpDownArrowShapes;

namespace UpDownArrowShapes
{
    /// <summary>
    /// The class adds no fields; CreatePath reads everything it needs from ShapeContext, OffsetX
    /// and OffsetY.
    /// </summary>
    internal class WedgeGeometry : ShapeBase
    {
        /// <summary>
        /// Passes every argument straight to ShapeBase and does nothing else.
        /// </summary>
        internal WedgeGeometry(RenderTargets.RenderContext context, float left, float top, ShapeStyle style) : base(context, left, top, style)
        {
        }

        /// <summary>
        /// Only the Width and Height of bounds are read, so the shape's position comes from OffsetX
        /// and OffsetY alone.
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF bounds)
        {
            // Every branch below overwrites both starting values, so they never reach the
            // geometry.
            float shaftWidth = 1f;
            float headBase = 1f;
            PointF[] points = new PointF[10];
            GraphicsPath path = new GraphicsPath();
            // Adjustment values are in units of 1/100000, so 50000 means one half.
            if (ShapeContext.AdjustmentValues != null)
            {
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    // Shaft width is the first adjustment taken as a fraction of the width; for
                    // example, 50000 on a box 100 wide gives 50.
                    shaftWidth = bounds.Width * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f;
                    // The ratio scales the second adjustment so that on a tall box the head length
                    // follows the width rather than the height.
                    float ratio = (!(bounds.Height > bounds.Width)) ? 1f : (bounds.Height / bounds.Width);
                    // headBase is the y of the lower head's base, and the upper head's base sits
                    // at Height - headBase, so each head is Height - headBase tall. Example: width
                    // 100, height 200 and second value 50000 give ratio 2 and headBase 200 * (1 -
                    // 50000/200000) = 150, so each head is 50 tall. A missing second value counts
                    // as 50000.
                    headBase = bounds.Height * (1f - (ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) : 50000f) / (100000f * ratio));
                }
                else
                {
                    // With an empty list, the shaft takes half the width and the head uses the
                    // same 50000 default as a missing second value.
                    shaftWidth = bounds.Width * 0.5f;
                    // Here the ratio is clamped to 1 as above, so a box wider than tall gives a
                    // ratio of 1.
                    float defaultRatio = (!(bounds.Height > bounds.Width)) ? 1f : (bounds.Height / bounds.Width);
                    headBase = bounds.Height * (1f - 50000f / (100000f * defaultRatio));
                }
            }
            else
            {
                // When there is no adjustment object at all, the same defaults apply as for an
                // empty list.
                shaftWidth = bounds.Width * 0.5f;
                float fallbackRatio = (!(bounds.Height > bounds.Width)) ? 1f : (bounds.Height / bounds.Width);
                headBase = bounds.Height * (1f - 50000f / (100000f * fallbackRatio));
            }
            // With no shaft width and headBase equal to the width, three open lines are drawn: one
            // across the middle, and two down the right edge that meet at its midpoint.
            // CloseFigure is not called.
            if (shaftWidth <= 0f && headBase == bounds.Width)
            {
                points[0] = new PointF(OffsetX, bounds.Height / 2f + OffsetY);
                points[1] = new PointF(bounds.Width + OffsetX, OffsetY);
                points[2] = new PointF(bounds.Width + OffsetX, bounds.Height / 2f + OffsetY);
                points[3] = new PointF(bounds.Width + OffsetX, bounds.Height + OffsetY);
                path.AddLine(points[0], points[2]);
                path.AddLine(points[1], points[2]);
                path.AddLine(points[2], points[3]);
                return path;
            }
            // With no shaft and headBase at or below zero, the shape becomes a triangle pointing
            // right, from the left corners to the middle of the right edge.
            if (shaftWidth <= 0f && headBase <= 0f)
            {
                points[0] = new PointF(OffsetX, OffsetY);
                points[1] = new PointF(bounds.Width + OffsetX, bounds.Height / 2f + OffsetY);
                points[2] = new PointF(OffsetX, bounds.Height + OffsetY);
                // The third line returns to the first point, which closes the triangle without
                // CloseFigure.
                path.AddLine(points[0], points[1]);
                path.AddLine(points[1], points[2]);
                path.AddLine(points[2], points[0]);
                return path;
            }
            // Presets 1 through 4 set identical points.
            switch (ShapeContext.PresetType)
            {
                case 1:
                    // Points go around the outline: upper head left corner, tip, right corner,
                    // shaft right top, shaft right bottom, lower head right corner, bottom tip,
                    // left corner, shaft left bottom, shaft left top. With shaft 50 and headBase
                    // 150 from the example above, they are (0,50), (50,0), (100,50), (75,50),
                    // (75,150), (100,150), (50,200), (0,150), (25,150), (25,50).
                    points[0] = new PointF(OffsetX, bounds.Height - headBase + OffsetY);
                    points[1] = new PointF(bounds.Width / 2f + OffsetX, OffsetY);
                    points[2] = new PointF(bounds.Width + OffsetX, bounds.Height - headBase + OffsetY);
                    // The shaft is centred, with each of its edges (Width - shaftWidth)/2 in from
                    // a side.
                    points[3] = new PointF((bounds.Width - shaftWidth) / 2f + shaftWidth + OffsetX, bounds.Height - headBase + OffsetY);
                    points[4] = new PointF((bounds.Width - shaftWidth) / 2f + shaftWidth + OffsetX, headBase + OffsetY);
                    points[5] = new PointF(bounds.Width + OffsetX, headBase + OffsetY);
                    points[6] = new PointF(bounds.Width / 2f + OffsetX, bounds.Height + OffsetY);
                    points[7] = new PointF(OffsetX, headBase + OffsetY);
                    points[8] = new PointF((bounds.Width - shaftWidth) / 2f + OffsetX, headBase + OffsetY);
                    points[9] = new PointF((bounds.Width - shaftWidth) / 2f + OffsetX, bounds.Height - headBase + OffsetY);
                    break;
                case 2:
                    points[0] = new PointF(OffsetX, bounds.Height - headBase + OffsetY);
                    points[1] = new PointF(bounds.Width / 2f + OffsetX, OffsetY);
                    points[2] = new PointF(bounds.Width + OffsetX, bounds.Height - headBase + OffsetY);
                    points[3] = new PointF((bounds.Width - shaftWidth) / 2f + shaftWidth + OffsetX, bounds.Height - headBase + OffsetY);
                    points[4] = new PointF((bounds.Width - shaftWidth) / 2f + shaftWidth + OffsetX, headBase + OffsetY);
                    points[5] = new PointF(bounds.Width + OffsetX, headBase + OffsetY);
                    points[6] = new PointF(bounds.Width / 2f + OffsetX, bounds.Height + OffsetY);
                    points[7] = new PointF(OffsetX, headBase + OffsetY);
                    points[8] = new PointF((bounds.Width - shaftWidth) / 2f + OffsetX, headBase + OffsetY);
                    points[9] = new PointF((bounds.Width - shaftWidth) / 2f + OffsetX, bounds.Height - headBase + OffsetY);
                    break;
                // This preset adds OffsetX to every x and OffsetY to every y, like the others.
                case 3:
                    points[0] = new PointF(OffsetX, bounds.Height - headBase + OffsetY);
                    points[1] = new PointF(bounds.Width / 2f + OffsetX, OffsetY);
                    points[2] = new PointF(bounds.Width + OffsetX, bounds.Height - headBase + OffsetY);
                    points[3] = new PointF((bounds.Width - shaftWidth) / 2f + shaftWidth + OffsetX, bounds.Height - headBase + OffsetY);
                    points[4] = new PointF((bounds.Width - shaftWidth) / 2f + shaftWidth + OffsetX, headBase + OffsetY);
                    points[5] = new PointF(bounds.Width + OffsetX, headBase + OffsetY);
                    points[6] = new PointF(bounds.Width / 2f + OffsetX, bounds.Height + OffsetY);
                    points[7] = new PointF(OffsetX, headBase + OffsetY);
                    points[8] = new PointF((bounds.Width - shaftWidth) / 2f + OffsetX, headBase + OffsetY);
                    points[9] = new PointF((bounds.Width - shaftWidth) / 2f + OffsetX, bounds.Height - headBase + OffsetY);
                    break;
                case 4:
                    points[0] = new PointF(OffsetX, bounds.Height - headBase + OffsetY);
                    points[1] = new PointF(bounds.Width / 2f + OffsetX, OffsetY);
                    points[2] = new PointF(bounds.Width + OffsetX, bounds.Height - headBase + OffsetY);
                    points[3] = new PointF((bounds.Width - shaftWidth) / 2f + shaftWidth + OffsetX, bounds.Height - headBase + OffsetY);
                    points[4] = new PointF((bounds.Width - shaftWidth) / 2f + shaftWidth + OffsetX, headBase + OffsetY);
                    points[5] = new PointF(bounds.Width + OffsetX, headBase + OffsetY);
                    points[6] = new PointF(bounds.Width / 2f + OffsetX, bounds.Height + OffsetY);
                    points[7] = new PointF(OffsetX, headBase + OffsetY);
                    points[8] = new PointF((bounds.Width - shaftWidth) / 2f + OffsetX, headBase + OffsetY);
                    points[9] = new PointF((bounds.Width - shaftWidth) / 2f + OffsetX, bounds.Height - headBase + OffsetY);
                    break;
                // Any other preset leaves all ten points at their default (0,0), so the path below
                // collapses to one point at the origin with no offset.
                default:
                    break;
            }
            // Each point connects to the next, and the last connects back to points[0]. The layout
            // above must list points in this order, or the outline crosses itself.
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
            // CloseFigure ends this figure, so any figure added to the path later starts
            // separately.
            path.CloseFigure();
            return path;
        }
    }
}
