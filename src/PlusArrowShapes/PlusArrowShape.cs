/*
 * Builds the outline of a plus-shaped arrow, with an arrowhead on each of its four arms, as one
 * closed GraphicsPath. CreatePath reads up to three adjustment values from the render context. It
 * scales each value from a 0–21600 range onto the bounds width or height and uses built-in
 * fractions for any value not supplied. It then derives shaft and head sizes from these insets and
 * places 24 vertices clockwise around the outline, starting at the top arrowhead.
 */
namespace PlusArrowShapes
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using Adjustments;
    using EngineCore;
    using Styling4;

    /// <summary>
    /// Overrides only CreatePath; the constructor passes its arguments unchanged to ShapeBase.
    /// </summary>
    internal class PlusArrowShape : ShapeBase
    {
        internal PlusArrowShape(RenderTargets.RenderContext context, float left, float top, ShapeStyle style) : base(context, left, top, style)
        {
        }
        /// <summary>
        /// Builds a new path on every call from the bounds and the adjustment list as it is at that
        /// moment; the returned GraphicsPath is IDisposable.
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF bounds)
        {
            float left = bounds.X;
            float top = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;
            float shaftWidth = 0f;
            float headHalf = 0f;
            float headDepth = 0f;
            // adjHead and adjShaft are insets from the left and right edges, taken from the width;
            // adjDepth is an inset from the top, taken from the height.
            float adjHead = 0f;
            float adjShaft = 0f;
            float adjDepth = 0f;
            // The number of adjustments picks the mapping. Three values are read by position as
            // head, shaft and depth. With one or two values, property id 327 marks head, 328 marks
            // shaft and 329 marks depth, and any missing value gets a fixed fraction. For example,
            // 10800 on a bounds 200 wide gives 200 * 10800 / 21600 = 100.
            switch (RenderContext.ShapeAdjustments.Items.Count)
            {
                case 3:
                    adjHead = width * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                    adjShaft = width * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f);
                    adjDepth = height * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[2]).GetValue()) / 21600f);
                    break;

                case 1:
                    // With a single value, any id other than 327 or 328 is read as the depth.
                    if (((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetPropertyId() != 327)
                    {
                        if (((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetPropertyId() != 328)
                        {
                            adjHead = width * 0.29833335f;
                            adjShaft = width * 0.40097222f;
                            adjDepth = height * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                            break;
                        }
                        adjHead = width * 0.29833335f;
                        adjShaft = width * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                        adjDepth = height * 0.20166667f;
                        break;
                    }
                    adjHead = width * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                    adjShaft = width * 0.40097222f;
                    adjDepth = height * 0.20166667f;
                    break;

                case 2:
                    // Only the ordered pairs (327, 328), (327, 329) and (328, 329) are matched
                    // here.
                    if ((((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetPropertyId() == 327) && (((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetPropertyId() == 328))
                    {
                        adjHead = width * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                        adjShaft = width * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f);
                        adjDepth = height * 0.20166667f;
                        break;
                    }
                    if ((((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetPropertyId() == 327) && (((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetPropertyId() == 329))
                    {
                        adjHead = width * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                        adjShaft = width * 0.40097222f;
                        adjDepth = height * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f);
                        break;
                    }
                    if ((((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetPropertyId() == 328) && (((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetPropertyId() == 329))
                    {
                        adjHead = width * 0.29833335f;
                        adjShaft = width * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                        adjDepth = height * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f);
                        break;
                    }
                    break;

                // Reached when the list is empty or has more than three entries; every inset then
                // comes from fixed fractions.
                default:
                    adjHead = width * 0.30203703f;
                    adjShaft = width * 0.40814814f;
                    adjDepth = height * 0.20166667f;
                    break;
            }
            // With the default fractions on a 100 by 100 bounds: adjHead ≈ 30.20, adjShaft ≈ 40.81
            // and adjDepth ≈ 20.17, which gives shaftWidth ≈ 18.37 and headHalf ≈ 19.80.
            shaftWidth = width - (adjShaft * 2f);
            headHalf = (width - (adjHead * 2f)) / 2f;
            headDepth = adjDepth;
            // headOffset works out to adjHead and shaftOffset to adjShaft. barb works out to
            // adjShaft − adjHead, which is how far each arrowhead sticks out past one side of the
            // shaft: about 10.61 in the default 100 by 100 example.
            float headOffset = (width / 2f) - headHalf;
            float tipDepth = headDepth;
            float halfShaft = shaftWidth / 2f;
            float barb = headHalf - (shaftWidth / 2f);
            float shaftOffset = (width / 2f) - halfShaft;
            // Clockwise order: pts[0..2] top head, 3–4 right edge of the upper shaft, 5–9 right
            // head, 10–11 lower shaft, 12–14 bottom head, then 15–23 the left half back up to the
            // top.
            PointF[] pts = new PointF[0x18];
            pts[0] = new PointF(left + headOffset, top + tipDepth);
            pts[1] = new PointF(left + (width / 2f), top);
            pts[2] = new PointF(left + (width - headOffset), top + tipDepth);
            pts[3] = new PointF(left + (width - shaftOffset), top + tipDepth);
            pts[4] = new PointF(left + (width - shaftOffset), top + ((height / 2f) - halfShaft));
            // The side arms use tipDepth, taken from the height, as their horizontal head depth.
            // They use halfShaft and barb, taken from the width, for their vertical extents. So
            // the side arms match the vertical arms only when width equals height.
            pts[5] = new PointF(left + (width - tipDepth), top + ((height / 2f) - halfShaft));
            pts[6] = new PointF(left + (width - tipDepth), (top + (height / 2f)) - (halfShaft + barb));
            pts[7] = new PointF(left + width, top + (height / 2f));
            pts[8] = new PointF(left + (width - tipDepth), (top + (height / 2f)) + (halfShaft + barb));
            pts[9] = new PointF(left + (width - tipDepth), top + ((height / 2f) + halfShaft));
            pts[10] = new PointF(left + (width - shaftOffset), top + ((height / 2f) + halfShaft));
            pts[11] = new PointF(left + (width - shaftOffset), top + (height - tipDepth));
            pts[12] = new PointF(left + (width - headOffset), top + (height - tipDepth));
            pts[13] = new PointF(left + (width / 2f), top + height);
            pts[14] = new PointF(left + headOffset, top + (height - tipDepth));
            pts[15] = new PointF(left + (headOffset + barb), top + (height - tipDepth));
            pts[0x10] = new PointF(left + (headOffset + barb), top + ((height / 2f) + halfShaft));
            pts[0x11] = new PointF(left + tipDepth, top + ((height / 2f) + halfShaft));
            pts[0x12] = new PointF(left + tipDepth, (top + (height / 2f)) + (halfShaft + barb));
            pts[0x13] = new PointF(left, top + (height / 2f));
            pts[20] = new PointF(left + tipDepth, (top + (height / 2f)) - (halfShaft + barb));
            pts[0x15] = new PointF(left + tipDepth, top + ((height / 2f) - halfShaft));
            pts[0x16] = new PointF(left + (headOffset + barb), top + ((height / 2f) - halfShaft));
            pts[0x17] = new PointF(left + (headOffset + barb), top + tipDepth);
            // AddPolygon closes the figure by joining pts[23] back to pts[0].
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(pts);
            return path;
        }
    }
}
