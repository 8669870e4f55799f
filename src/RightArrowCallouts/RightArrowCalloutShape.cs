/*
 * Builds the outline of a rectangular body joined to an arrow as one closed 11-point polygon in a
 * GraphicsPath, sized to RenderContext's bounds. CreatePath turns up to four adjustments, matched
 * by property ids 327 to 330, into body width, head inset, neck position and shaft inset. Each of
 * these is a fraction of the width or height in 21600ths, with a fixed default for any adjustment
 * not supplied. Those distances become the polygon's corner coordinates. RenderContext.Direction
 * chooses between the body on the left with the point on the right, or the mirror image.
 */
namespace RightArrowCallouts
{
    using Adjustments;
    using EngineCore;
    using Styling4;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// Declares no state of its own. CreatePath takes its position from the base class's Left and
    /// Top and everything else from RenderContext.
    /// </summary>
    internal class RightArrowCalloutShape : ShapeBase
    {
        internal RightArrowCalloutShape(RenderTargets.RenderContext context, float left, float top, ShapeStyle style) : base(context, left, top, style)
        {
        }
        /// <summary>
        /// Position comes from base.Left and base.Top, while size comes from
        /// RenderContext.GetBounds().
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF bounds)
        {
            float left = base.Left;
            float top = base.Top;
            float width = RenderContext.GetBounds().Width;
            float height = RenderContext.GetBounds().Height;
            float shaftHeight = 0f;
            float headHalf = 0f;
            float neckOffset = 0f;
            float bodyWidth = 0f;
            float bodyEdge = 0f;
            // Each adj value is a distance in shape units: the raw adjustment divided by 21600,
            // then multiplied by the width (body, neck) or the height (head, shaft). Defaults in
            // 21600ths are 14294, 5233, 18106 and 7905, so a 216-wide shape gets a default body of
            // 142.94.
            float adjBody = 0f;
            float adjHead = 0f;
            float adjNeck = 0f;
            float adjShaft = 0f;
            // The adjustment count picks the case. Within a case, property ids decide which values
            // are read: 327 is body, 328 head, 329 neck and 330 shaft. Any slot not supplied gets
            // its default.
            switch (RenderContext.ShapeAdjustments.Items.Count)
            {
                case 3:
                    // Three items must appear in ascending id order. The one id left out takes its
                    // default; here the shaft takes 7905.
                    if ((((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetPropertyId() == 327) && (((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetPropertyId() == 328) && (((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[2]).GetPropertyId() == 329))
                    {
                        adjBody = width * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                        adjHead = height * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f);
                        adjNeck = width * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[2]).GetValue()) / 21600f);
                        adjShaft = height * 7905f / 21600f;
                        break;
                    }
                    // Ids 327, 328 and 330: the neck takes its default of 18106.
                    if ((((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetPropertyId() == 327) && (((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetPropertyId() == 328) && (((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[2]).GetPropertyId() == 330))
                    {
                        adjBody = width * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                        adjHead = height * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f);
                        adjNeck = width * 18106f / 21600f;
                        adjShaft = height * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[2]).GetValue()) / 21600f);
                        break;
                    }
                    // Ids 327, 329 and 330: the head takes its default of 5233.
                    if ((((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetPropertyId() == 327) && (((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetPropertyId() == 329) && (((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[2]).GetPropertyId() == 330))
                    {
                        adjBody = width * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                        adjHead = height * 5233f / 21600f;
                        adjNeck = width * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f);
                        adjShaft = height * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[2]).GetValue()) / 21600f);
                        break;
                    }
                    // Ids 328, 329 and 330: the body takes its default of 14294.
                    if ((((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetPropertyId() == 328) && (((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetPropertyId() == 329) && (((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[2]).GetPropertyId() == 330))
                    {
                        adjBody = width * 14294f / 21600f;
                        adjHead = height * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                        adjNeck = width * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f);
                        adjShaft = height * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[2]).GetValue()) / 21600f);
                    }
                    break;

                // One item fills the slot that matches its id; the other three keep their
                // defaults.
                case 1:
                {
                    if (((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetPropertyId() == 327)
                    {
                        adjBody = width * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                        adjHead = height * 5233f / 21600f;
                        adjNeck = width * 18106f / 21600f;
                        adjShaft = height * 7905f / 21600f;
                        break;
                    }
                    if (((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetPropertyId() == 328)
                    {
                        adjBody = width * 14294f / 21600f;
                        adjHead = height * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                        adjNeck = width * 18106f / 21600f;
                        adjShaft = height * 7905f / 21600f;
                        break;
                    }
                    if (((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetPropertyId() == 329)
                    {
                        adjBody = width * 14294f / 21600f;
                        adjHead = height * 5233f / 21600f;
                        adjNeck = width * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                        adjShaft = height * 7905f / 21600f;
                        break;
                    }
                    if (((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetPropertyId() != 330)
                    {
                        break;
                    }
                    adjBody = width * 14294f / 21600f;
                    adjHead = height * 5233f / 21600f;
                    adjNeck = width * 18106f / 21600f;
                    adjShaft = height * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                    break;
                }
                // Two items in ascending id order. All six possible pairs are tested, and the two
                // slots not named take their defaults.
                case 2:
                    if ((((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetPropertyId() == 327) && (((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetPropertyId() == 328))
                    {
                        adjBody = width * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                        adjHead = height * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f);
                        adjNeck = width * 18106f / 21600f;
                        adjShaft = height * 7905f / 21600f;
                        break;
                    }
                    if ((((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetPropertyId() == 327) && (((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetPropertyId() == 329))
                    {
                        adjBody = width * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                        adjHead = height * 5233f / 21600f;
                        adjNeck = width * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f);
                        adjShaft = height * 7905f / 21600f;
                        break;
                    }
                    if ((((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetPropertyId() == 327) && (((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetPropertyId() == 330))
                    {
                        adjBody = width * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                        adjHead = height * 5233f / 21600f;
                        adjNeck = width * 18106f / 21600f;
                        adjShaft = height * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f);
                        break;
                    }
                    if ((((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetPropertyId() == 328) && (((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetPropertyId() == 329))
                    {
                        adjBody = width * 14294f / 21600f;
                        adjHead = height * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                        adjNeck = width * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f);
                        adjShaft = height * 7905f / 21600f;
                        break;
                    }
                    if ((((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetPropertyId() == 328) && (((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetPropertyId() == 330))
                    {
                        adjBody = width * 14294f / 21600f;
                        adjHead = height * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                        adjNeck = width * 18106f / 21600f;
                        adjShaft = height * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f);
                        break;
                    }
                    if ((((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetPropertyId() == 329) && (((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetPropertyId() == 330))
                    {
                        adjBody = width * 14294f / 21600f;
                        adjHead = height * 5233f / 21600f;
                        adjNeck = width * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                        adjShaft = height * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f);
                    }
                    break;
                // Four items are read by position as body, head, neck and shaft, without checking
                // their property ids.
                case 4:
                    adjBody = width * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                    adjHead = height * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f);
                    adjNeck = width * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[2]).GetValue()) / 21600f);
                    adjShaft = height * (Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Items[3]).GetValue()) / 21600f);
                    break;

                // No adjustments, or more than four, use all four defaults.
                default:
                    adjBody = width * 14294f / 21600f;
                    adjHead = height * 5233f / 21600f;
                    adjNeck = width * 18106f / 21600f;
                    adjShaft = height * 7905f / 21600f;
                    break;
            }
            // Worked with the defaults on a 216 by 108 shape: adjBody is 142.94, adjHead 26.165,
            // adjNeck 181.06 and adjShaft 39.525. That gives shaftHeight = 108 - 79.05 = 28.95,
            // headHalf = 54 - 26.165 = 27.835 and neckOffset = 216 - 181.06 = 34.94.
            shaftHeight = height - (2f * adjShaft);
            headHalf = (height / 2f) - adjHead;
            neckOffset = width - adjNeck;
            bodyWidth = adjBody;
            bodyEdge = bodyWidth;
            // These lines undo the subtractions above, so up to float rounding neckX equals
            // adjNeck, headY equals adjHead and shaftY equals adjShaft. In the example they are
            // 181.06, 26.165 and 39.525.
            float neckX = width - neckOffset;
            float headY = (height / 2f) - headHalf;
            float shaftY = (height / 2f) - (shaftHeight / 2f);
            GraphicsPath path = new GraphicsPath();
            // Exactly eleven points. Both direction branches fill every slot before AddPolygon,
            // which adds the points as a closed figure.
            PointF[] pts = new PointF[11];
            // A Direction value outside 1 to 4 adds no figure, and the path is returned empty.
            switch (RenderContext.Direction)
            {
                case 1:
                case 2:
                    // Body on the left, traced clockwise on screen. The points run from the
                    // top-left corner across the body top, down to the shaft's upper edge, out to
                    // the neck, up to the head and on to the tip. They then come back along
                    // mirrored y values to the bottom-left corner.
                    pts[0] = new PointF(left, top);
                    pts[1] = new PointF(left + bodyEdge, top);
                    pts[2] = new PointF(left + bodyEdge, top + shaftY);
                    pts[3] = new PointF(left + neckX, top + shaftY);
                    pts[4] = new PointF(left + neckX, top + headY);
                    // The tip sits on the right edge at mid-height; in the example it is at 216,
                    // 54 relative to left and top.
                    pts[5] = new PointF(left + width, top + (height / 2f));
                    pts[6] = new PointF(left + neckX, top + (height - headY));
                    // The lower points mirror the upper ones about mid-height, since top + height
                    // - shaftY is the reflection of top + shaftY.
                    pts[7] = new PointF(left + neckX, (top + height) - shaftY);
                    pts[8] = new PointF(left + bodyEdge, (top + height) - shaftY);
                    pts[9] = new PointF(left + bodyEdge, top + height);
                    pts[10] = new PointF(left, top + height);
                    path.AddPolygon(pts);
                    break;

                case 3:
                case 4:
                    // Mirror image: the body occupies the rightmost bodyEdge of the width, and the
                    // tip sits on the left edge. The neck is at left + neckOffset, which is width
                    // - adjNeck from the left edge, or 34.94 in the example.
                    pts[0] = new PointF((left + width) - bodyEdge, top);
                    pts[1] = new PointF(left + width, top);
                    pts[2] = new PointF(left + width, top + height);
                    pts[3] = new PointF((left + width) - bodyEdge, top + height);
                    pts[4] = new PointF((left + width) - bodyEdge, (top + height) - shaftY);
                    pts[5] = new PointF(left + neckOffset, (top + height) - shaftY);
                    pts[6] = new PointF(left + neckOffset, top + (height - headY));
                    // The tip sits on the left edge at mid-height.
                    pts[7] = new PointF(left, top + (height / 2f));
                    pts[8] = new PointF(left + neckOffset, top + headY);
                    pts[9] = new PointF(left + neckOffset, top + shaftY);
                    pts[10] = new PointF((left + width) - bodyEdge, top + shaftY);
                    path.AddPolygon(pts);
                    break;
            }
            // A new GraphicsPath is created on every call and handed to the caller; the instance
            // keeps no reference to it.
            return path;
        }
    }
}
