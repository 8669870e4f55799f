/*
 * Builds a seventeen-vertex outline inside the given bounds from three adjustment fractions: two
 * scaled by the width and one by the height. The fractions come from the style's adjustment
 * values, matched by count and id, with fixed defaults for the rest. They are then turned into
 * shaft, head and inset distances, and the vertices are laid out for one of two vertical
 * orientations chosen by Style.PresetType. The result is a single closed polygon in a new
 * GraphicsPath.
 */
namespace RibbonShapes {
    internal class RibbonShape : EngineCore.ShapeBase {
        /// <summary>
        /// Passes its arguments straight to the ShapeBase constructor; the class keeps no state of
        /// its own.
        /// </summary>
        internal RibbonShape(RenderTargets.RenderContext context, float x, float y, Styling4.ShapeStyle style) : base(context, x, y, style) { }
        internal override System.Drawing.Drawing2D.GraphicsPath GetGeometryPath(System.Drawing.RectangleF bounds) {
            float left, top, width, height, shaftWidth, headLength;
            {
                left = bounds.X;
                top = bounds.Y;
                width = bounds.Width;
                height = bounds.Height;
                shaftWidth = 0f;
                headLength = 0f;
            }
            float sideInset = 0f;
            float verticalAdjust = 0f;
            float headAdjust = 0f;
            float shaftAdjust = 0f;
            // Adjustment values are in a 0..21600 coordinate space, so each is divided by 21600
            // and scaled by width or height. Each slot is identified by its GetId code (327,
            // 328 or 329); a slot that is missing takes the fixed default fraction instead.
            switch (Style.ShapeAdjustments.Values.Count) {
                // This case is reached for a count of zero or more than three. All three fractions
                // take their defaults: about 0.2983 and 0.4010 of the width and 0.2880 of the
                // height.
                default:
                    headAdjust = width * 0.29833335f / 1f;
                    shaftAdjust = width * 0.40097222f / 1f;
                    verticalAdjust = height * 0.28800926f / 1f;
                    break;
                case 1:
                    // With one value, id 327 sets headAdjust, 328 sets shaftAdjust, and any other
                    // id is taken as verticalAdjust.
                    if (((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetId() == 327) {
                        headAdjust = width * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
                        shaftAdjust = width * 0.40097222f / 1f;
                        verticalAdjust = height * 0.28800926f / 1f;
                    }
                    else {
                        if (((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetId() == 328) {
                            headAdjust = width * 0.29833335f / 1f;
                            shaftAdjust = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
                            verticalAdjust = height * 0.28800926f / 1f;
                        }
                        else {
                            headAdjust = width * 0.29833335f / 1f;
                            shaftAdjust = width * 0.40097222f / 1f;
                            verticalAdjust = height * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
                        }
                    }
                    break;
                case 2:
                    // Two values are matched by id pair in the order listed. A pair other than
                    // 327/328, 327/329 or 328/329, including the same ids swapped, matches no
                    // branch and leaves all three fractions at 0.
                    if (((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetId() == 327 && ((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[1]).GetId() == 328) {
                        headAdjust = width * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
                        shaftAdjust = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
                        verticalAdjust = height * 0.28800926f / 1f;
                    }
                    else {
                        if (((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetId() == 327 && ((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[1]).GetId() == 329) {
                            headAdjust = width * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
                            shaftAdjust = width * 0.40097222f / 1f;
                            verticalAdjust = height * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
                        }
                        else {
                            if (((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetId() == 328 && ((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[1]).GetId() == 329) {
                                headAdjust = width * 0.29833335f / 1f;
                                shaftAdjust = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
                                verticalAdjust = height * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
                            }
                        }
                    }
                    break;
                // Three values are taken by position with no id check: head, shaft, then vertical.
                case 3:
                    headAdjust = width * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
                    shaftAdjust = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
                    verticalAdjust = height * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[2]).GetValue()) / 21600f;
                    break;
            }
            // At the defaults with width and height 100, shaftAdjust 40.10 gives shaftWidth = 100
            // - 80.19 = 19.81. A shaftAdjust above half the width makes it negative.
            shaftWidth = width - shaftAdjust * 2f;
            // headLength comes from the height-based fraction but is also subtracted from width/2
            // for tipOffset, so both axes feed the tip. At the defaults it is 28.80, and tipOffset
            // is 50 - 28.80 = 21.20.
            headLength = verticalAdjust;
            // sideInset simplifies to width/2 - headAdjust, which is 50 - 29.83 = 20.17 at the
            // defaults. It is used as an x inset and also as a y inset for the ends.
            sideInset = (width - headAdjust * 2f) / 2f;
            float tipOffset = width / 2f - headLength;
            float sideOffset = sideInset;
            float halfShaft = shaftWidth / 2f;
            // shaftOffset is headLength less half the shaft, 28.80 - 9.90 = 18.90 at the defaults.
            // The next line's shaftInset simplifies to shaftAdjust, 40.10.
            float shaftOffset = headLength - shaftWidth / 2f;
            float shaftInset = width / 2f - halfShaft;
            System.Drawing.PointF[] points = new System.Drawing.PointF[17];
            // PresetType 2 or 3 puts the centre vertex on the bottom edge, and 1 or 4 puts it on
            // the top edge. Any other value matches no case and leaves all seventeen points at
            // (0,0).
            switch (Style.PresetType) {
                case 3:
                case 2 :
                    // Vertices start beside the point at the bottom centre and climb the right
                    // shaft to the right-hand wing, whose outer vertex lies on the right edge at y
                    // = headLength. They then cross the top band at y = shaftOffset to the
                    // matching left wing and come back down the left shaft.
                    points[0] = new System.Drawing.PointF(left + tipOffset, top + height - sideOffset);
                    points[1] = new System.Drawing.PointF(left + width / 2f, top + height);
                    points[2] = new System.Drawing.PointF(left + width - tipOffset, top + height - sideOffset);
                    points[3] = new System.Drawing.PointF(left + width - shaftInset, top + height - sideOffset);
                    points[4] = new System.Drawing.PointF(left + width - shaftInset, top + shaftOffset + shaftWidth);
                    points[5] = new System.Drawing.PointF(left + width - sideOffset, top + shaftOffset + shaftWidth);
                    points[6] = new System.Drawing.PointF(left + width - sideOffset, top + 2f * headLength);
                    points[7] = new System.Drawing.PointF(left + width, top + headLength);
                    points[8] = new System.Drawing.PointF(left + width - sideOffset, top);
                    points[9] = new System.Drawing.PointF(left + width - sideOffset, top + shaftOffset);
                    points[10] = new System.Drawing.PointF(left + sideOffset, top + shaftOffset);
                    points[11] = new System.Drawing.PointF(left + sideOffset, top);
                    points[12] = new System.Drawing.PointF(left, top + headLength);
                    points[13] = new System.Drawing.PointF(left + sideOffset, top + 2f * headLength);
                    points[14] = new System.Drawing.PointF(left + sideOffset, top + 2f * headLength - shaftOffset);
                    points[15] = new System.Drawing.PointF(left + shaftInset, top + 2f * headLength - shaftOffset);
                    points[16] = new System.Drawing.PointF(left + shaftInset, top + height - sideOffset);
                    break;
                case 4:
                case 1:
                    // Each y here is height minus the matching y in the other case; for example,
                    // points[6] is at height - 2·headLength. This outline is therefore that one
                    // flipped top to bottom, with the same x values.
                    points[0] = new System.Drawing.PointF(left + tipOffset, top + sideOffset);
                    points[1] = new System.Drawing.PointF(left + width / 2f, top);
                    points[2] = new System.Drawing.PointF(left + width - tipOffset, top + sideOffset);
                    points[3] = new System.Drawing.PointF(left + width - shaftInset, top + sideOffset);
                    points[4] = new System.Drawing.PointF(left + width - shaftInset, top + height - shaftOffset - 2f * halfShaft);
                    points[5] = new System.Drawing.PointF(left + width - sideOffset, top + height - shaftOffset - 2f * halfShaft);
                    points[6] = new System.Drawing.PointF(left + width - sideOffset, top + height - 2f * shaftOffset - 2f * halfShaft);
                    points[7] = new System.Drawing.PointF(left + width, top + height - shaftOffset - halfShaft);
                    points[8] = new System.Drawing.PointF(left + width - sideOffset, top + height);
                    points[9] = new System.Drawing.PointF(left + width - sideOffset, top + height - shaftOffset);
                    points[10] = new System.Drawing.PointF(left + sideOffset, top + height - shaftOffset);
                    points[11] = new System.Drawing.PointF(left + sideOffset, top + height);
                    points[12] = new System.Drawing.PointF(left, top + height - shaftOffset - halfShaft);
                    points[13] = new System.Drawing.PointF(left + sideOffset, top + height - 2f * shaftOffset - 2f * halfShaft);
                    points[14] = new System.Drawing.PointF(left + sideOffset, top + height - shaftOffset - 2f * halfShaft);
                    points[15] = new System.Drawing.PointF(left + shaftInset, top + height - shaftOffset - 2f * halfShaft);
                    points[16] = new System.Drawing.PointF(left + shaftInset, top + sideOffset);
                    break;
            }
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            // AddPolygon closes the figure from the last vertex back to the first.
            path.AddPolygon(points);
            return path;
        }
    }
}
