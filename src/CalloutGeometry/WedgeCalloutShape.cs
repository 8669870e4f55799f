/*
 * Builds the outline of a rectangle with a triangular wedge pointing out to a tip, and places a
 * label inside the rectangle part. Two adjustment values, divided by 100000 and scaled by the
 * shape's size, place the tip. Their signs pick a quadrant, and the tip's angle compared with the
 * shape's diagonal picks one of eight sectors, each naming the edge the wedge leaves from.
 * CreatePath turns the sector into a seven-point polygon. DrawText repeats the same tip and sector
 * work on ShapeContext's size so the text rectangle moves by the same offsets as the body, and
 * separate feature flags gate the two methods.
 */
using Resources2;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

namespace CalloutGeometry
{
    /// <summary>
    /// Neither method keeps state in fields, so every call recomputes the tip from the current
    /// ShapeContext adjustments.
    /// </summary>
    internal class WedgeCalloutShape : EngineCore.ShapeBase
    {
        /// <summary>
        /// Returns null when the flag is off and the bare rect when the tip lies within it.
        /// Otherwise it returns a closed polygon in which points[0] is the tip and points[1] and
        /// points[6] are where the wedge meets the body, with the four body corners between them.
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF rect)
        {
            // When this feature flag reports disabled, the method returns null instead of a path.
            bool disabled = FeatureFlags.IsDisabled(12816U);
            GraphicsPath graphicsPath;
            if (disabled)
            {
                graphicsPath = null;
            }
            else
            {
                // Every sector branch below fills all seven slots: the tip, two wedge base points
                // and four corners.
                PointF[] points = new PointF[7];
                graphicsPath = new GraphicsPath();
                float tipX = 0f;
                float tipY = 0f;
                float adjustX = 0f;
                float adjustY = 0f;
                // Adjustments are read only when the list exists and holds at least two entries;
                // otherwise the defaults further down are used.
                bool hasAdjustments = ShapeContext.AdjustmentValues != null;
                float tipAngle;
                if (hasAdjustments)
                {
                    bool hasValues = ShapeContext.AdjustmentValues.Values.Count > 1;
                    if (hasValues)
                    {
                        // Kept signed for the quadrant test below; only its magnitude feeds tipX.
                        adjustX = Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]);
                        // Needs at least two values, which the Count > 1 check above ensures.
                        adjustY = Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]);
                        // Measured from the rect's top-left corner as half the size plus the
                        // scaled magnitude. With a 200 x 100 rect, an adjustment of 80000 gives
                        // tipX = 100 + 160 = 260. Because of Math.Abs, tipX is never less than
                        // half the width, whatever the sign.
                        tipX = rect.Width / 2f + rect.Width * Math.Abs(Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f);
                        tipY = rect.Height / 2f + rect.Height * Math.Abs(Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000f);
                        // Since each coordinate is at least half its size, for a positive size
                        // this holds only when both adjustments have magnitude at most 50000.
                        bool tipInside = tipX <= rect.Width && tipY <= rect.Height;
                        if (tipInside)
                        {
                            // With the tip inside the rect no wedge is drawn, and the quadrant and
                            // sector logic is skipped.
                            graphicsPath.AddRectangle(rect);
                            return graphicsPath;
                        }
                    }
                    else
                    {
                        // Default adjustments used when the list holds fewer than two values. They are kept unscaled
                        // so that only their signs feed the quadrant test, while the scaled copies
                        // below feed tipX/tipY. With a 200 x 100 rect, tipX = 140.946 and tipY =
                        // 111.957.
                        adjustX = -20473f;
                        adjustY = 61957f;
                        tipX = rect.Width / 2f + rect.Width * Math.Abs(-0.20473f);
                        tipY = rect.Height / 2f + rect.Height * Math.Abs(0.61957f);
                    }
                }
                else
                {
                    // The same defaults as the short-list case, used when ShapeContext has no
                    // adjustment list at all.
                    adjustX = -20473f;
                    adjustY = 61957f;
                    tipX = rect.Width / 2f + rect.Width * Math.Abs(-0.20473f);
                    tipY = rect.Height / 2f + rect.Height * Math.Abs(0.61957f);
                }
                // atan(width / height) in degrees, and 90 minus it is the diagonal's angle from
                // the horizontal. That angle is the border between a wedge off a side edge and one
                // off the top or bottom. A 200 x 100 rect gives 63.435, so the border is at 26.565
                // degrees. A zero height makes the division infinite and the angle 90.
                float diagonalAngle = (float)(Math.Atan((double)(rect.Width / rect.Height)) * 180.0 / 3.1415926535897931);
                tipAngle = 0f;
                // The raw signs pick the quadrant. For a positive size, atan(tipY / tipX) lies
                // between 0 and 90, and the branches fold it into 0-90, 90-180, 180-270 or
                // 270-360.
                bool inFirstQuadrant = adjustX > 0f && adjustY > 0f;
                if (inFirstQuadrant)
                {
                    // Adjustments 80000 and 10000 on 200 x 100 give tipY 60 over tipX 260, about
                    // 13.0 degrees.
                    tipAngle = (float)(Math.Atan((double)(tipY / tipX)) * 180.0 / 3.1415926535897931);
                }
                else
                {
                    bool inSecondQuadrant = adjustX < 0f && adjustY > 0f;
                    if (inSecondQuadrant)
                    {
                        // The same ratio mirrored, so adjustments -80000 and 10000 give 180 - 13.0
                        // = 167.0.
                        tipAngle = 180f - (float)(Math.Atan((double)(tipY / tipX)) * 180.0 / 3.1415926535897931);
                    }
                    else
                    {
                        bool inThirdQuadrant = adjustX < 0f && adjustY < 0f;
                        if (inThirdQuadrant)
                        {
                            tipAngle = 180f + (float)(Math.Atan((double)(tipY / tipX)) * 180.0 / 3.1415926535897931);
                        }
                        else
                        {
                            // Reached for positive X with negative Y, and also whenever either
                            // adjustment is zero.
                            tipAngle = 360f - (float)(Math.Atan((double)(tipY / tipX)) * 180.0 / 3.1415926535897931);
                        }
                    }
                }
                // For a 200 x 100 rect the sector borders fall at 26.565, 90, 153.435, 180,
                // 206.565, 270 and 333.435 degrees.
                bool inSector1 = tipAngle > 0f && tipAngle < 90f - diagonalAngle;
                if (inSector1)
                {
                    // Sector 1 is a flat tip in the first quadrant, and the wedge leaves the right
                    // edge between 58% and 83% of the height. With adjustments 80000 and 10000 on
                    // 200 x 100, the tip is at (X+260, Y+60) and the base spans Y+58 to Y+83.
                    points[0] = new PointF(rect.X + tipX, rect.Y + tipY);
                    points[1] = new PointF(rect.X + rect.Width, rect.Y + rect.Height * 0.83f);
                    points[2] = new PointF(rect.X + rect.Width, rect.Y + rect.Height);
                    points[3] = new PointF(rect.X, rect.Y + rect.Height);
                    points[4] = new PointF(rect.X, rect.Y);
                    points[5] = new PointF(rect.X + rect.Width, rect.Y);
                    points[6] = new PointF(rect.X + rect.Width, rect.Y + rect.Height * 0.58f);
                }
                else
                {
                    bool inSector2 = tipAngle > 90f - diagonalAngle && tipAngle < 90f;
                    if (inSector2)
                    {
                        // Sector 2 is a steeper tip, and the wedge leaves the bottom edge between
                        // 58% and 83% of the width. Adjustments 10000 and 80000 on 200 x 100 give
                        // the tip (X+120, Y+130) at about 47.3 degrees, with the base from X+116
                        // to X+166.
                        points[0] = new PointF(rect.X + tipX, rect.Y + tipY);
                        points[1] = new PointF(rect.X + rect.Width * 0.58f, rect.Y + rect.Height);
                        points[2] = new PointF(rect.X, rect.Y + rect.Height);
                        points[3] = new PointF(rect.X, rect.Y);
                        points[4] = new PointF(rect.X + rect.Width, rect.Y);
                        points[5] = new PointF(rect.X + rect.Width, rect.Y + rect.Height);
                        points[6] = new PointF(rect.X + rect.Width * 0.83f, rect.Y + rect.Height);
                    }
                    else
                    {
                        // Sector 3 is a steep tip in the second quadrant, and the wedge leaves the
                        // bottom edge at 17% to 42% of the width, mirroring sector 2.
                        bool inSector3 = tipAngle > 90f && tipAngle < 90f + diagonalAngle;
                        if (inSector3)
                        {
                            // A tip farther than a full width from the body moves the body right
                            // by offsetX so the tip lands on rect.X. Otherwise the body stays put
                            // and the tip is mirrored to rect.Width - tipX.
                            bool tipBeyondWidth = tipX > rect.Width;
                            if (tipBeyondWidth)
                            {
                                // Adjustments -90000 and 100000 on 200 x 100 give tipX 280, tipY
                                // 150 and an angle of about 151.8. offsetX is 80, the body spans
                                // X+80 to X+280, the tip is at (X, Y+150) and the base runs from
                                // X+114 to X+164.
                                float offsetX = tipX - rect.Width;
                                points[0] = new PointF(rect.X, tipY + rect.Y);
                                points[1] = new PointF(offsetX + 0.17f * rect.Width + rect.X, rect.Height + rect.Y);
                                points[2] = new PointF(offsetX + rect.X, rect.Height + rect.Y);
                                points[3] = new PointF(offsetX + rect.X, rect.Y);
                                points[4] = new PointF(tipX + rect.X, rect.Y);
                                points[5] = new PointF(tipX + rect.X, rect.Height + rect.Y);
                                points[6] = new PointF(offsetX + 0.42f * rect.Width + rect.X, rect.Height + rect.Y);
                            }
                            else
                            {
                                // The default adjustments on 200 x 100 land here at 180 - 38.46 =
                                // 141.54 degrees. The tip is at (X+59.054, Y+111.957), with the
                                // base along the bottom from X+34 to X+84.
                                points[0] = new PointF(rect.X + rect.Width - tipX, tipY + rect.Y);
                                points[1] = new PointF(0.17f * rect.Width + rect.X, rect.Height + rect.Y);
                                points[2] = new PointF(rect.X, rect.Height + rect.Y);
                                points[3] = new PointF(rect.X, rect.Y);
                                points[4] = new PointF(rect.Width + rect.X, rect.Y);
                                points[5] = new PointF(rect.Width + rect.X, rect.Height + rect.Y);
                                points[6] = new PointF(0.42f * rect.Width + rect.X, rect.Height + rect.Y);
                            }
                        }
                        else
                        {
                            bool inSector4 = tipAngle > 90f + diagonalAngle && tipAngle < 180f;
                            if (inSector4)
                            {
                                // Sector 4 is a flat tip in the second quadrant. The body moves
                                // right by tipX - width, and the wedge leaves its left edge
                                // between 58% and 83% of the height. Adjustments -80000 and 10000
                                // give offsetX 60, the tip (X, Y+60) and a body from X+60 to
                                // X+260.
                                float offsetX = tipX - rect.Width;
                                points[0] = new PointF(rect.X, tipY + rect.Y);
                                points[1] = new PointF(offsetX + rect.X, rect.Height * 0.58f + rect.Y);
                                points[2] = new PointF(offsetX + rect.X, rect.Y);
                                points[3] = new PointF(tipX + rect.X, rect.Y);
                                points[4] = new PointF(tipX + rect.X, rect.Y + rect.Height);
                                points[5] = new PointF(offsetX + rect.X, rect.Height + rect.Y);
                                points[6] = new PointF(offsetX + rect.X, rect.Height * 0.83f + rect.Y);
                            }
                            else
                            {
                                // Sector 5 is a flat tip in the third quadrant. The body moves
                                // right by offsetX, and the wedge leaves its left edge at 17% to
                                // 42% of the height.
                                bool inSector5 = tipAngle > 180f && tipAngle < 180f + (90f - diagonalAngle);
                                if (inSector5)
                                {
                                    // When tipY exceeds the height, the body also moves down by
                                    // offsetY so the tip lands on the rect origin. Otherwise the
                                    // tip is mirrored to rect.Height - tipY.
                                    bool tipBeyondHeight = tipY > rect.Height;
                                    if (tipBeyondHeight)
                                    {
                                        // Adjustments -100000 and -60000 on 200 x 100 give tipX
                                        // 300, tipY 110 and about 200.1 degrees. Offsets of 100
                                        // and 10 put the body at X+100..X+300 and Y+10..Y+110,
                                        // with the tip at (X, Y) and the base from Y+27 to Y+52.
                                        float offsetX = tipX - rect.Width;
                                        float offsetY = tipY - rect.Height;
                                        points[0] = new PointF(rect.X, rect.Y);
                                        points[1] = new PointF(offsetX + rect.X, rect.Height * 0.17f + offsetY + rect.Y);
                                        points[2] = new PointF(offsetX + rect.X, offsetY + rect.Y);
                                        points[3] = new PointF(tipX + rect.X, offsetY + rect.Y);
                                        points[4] = new PointF(tipX + rect.X, rect.Y + tipY);
                                        points[5] = new PointF(offsetX + rect.X, tipY + rect.Y);
                                        points[6] = new PointF(offsetX + rect.X, rect.Height * 0.42f + offsetY + rect.Y);
                                    }
                                    else
                                    {
                                        float offsetX = tipX - rect.Width;
                                        // Adjustments -80000 and -10000 give about 193.0 degrees
                                        // and tipY 60, so the tip is at (X, Y+40) and the body,
                                        // moved right by 60, has its base from Y+17 to Y+42.
                                        points[0] = new PointF(rect.X, rect.Height - tipY + rect.Y);
                                        points[1] = new PointF(offsetX + rect.X, rect.Height * 0.17f + rect.Y);
                                        points[2] = new PointF(offsetX + rect.X, rect.Y);
                                        points[3] = new PointF(tipX + rect.X, rect.Y);
                                        points[4] = new PointF(tipX + rect.X, rect.Y + rect.Height);
                                        points[5] = new PointF(offsetX + rect.X, rect.Height + rect.Y);
                                        points[6] = new PointF(offsetX + rect.X, rect.Height * 0.42f + rect.Y);
                                    }
                                }
                                else
                                {
                                    // Sector 6 is a steep tip in the third quadrant. The body
                                    // moves down by offsetY and the wedge leaves its top edge at
                                    // 17% to 42% of the width. A tip farther than a full width
                                    // also moves the body right so the tip lands on the rect
                                    // origin.
                                    bool inSector6 = tipAngle > 180f + (90f - diagonalAngle) && tipAngle < 270f;
                                    if (inSector6)
                                    {
                                        bool tipBeyondWidthBelow = tipX > rect.Width;
                                        if (tipBeyondWidthBelow)
                                        {
                                            float offsetX = tipX - rect.Width;
                                            float offsetY = tipY - rect.Height;
                                            points[0] = new PointF(rect.X, rect.Y);
                                            points[1] = new PointF(offsetX + 0.42f * rect.Width + rect.X, offsetY + rect.Y);
                                            points[2] = new PointF(tipX + rect.X, offsetY + rect.Y);
                                            points[3] = new PointF(tipX + rect.X, tipY + rect.Y);
                                            points[4] = new PointF(offsetX + rect.X, rect.Y + tipY);
                                            points[5] = new PointF(offsetX + rect.X, offsetY + rect.Y);
                                            points[6] = new PointF(offsetX + 0.17f * rect.Width + rect.X, offsetY + rect.Y);
                                        }
                                        else
                                        {
                                            float offsetY = tipY - rect.Height;
                                            // Adjustments -10000 and -80000 on 200 x 100 give tipX
                                            // 120, tipY 130 and about 227.3 degrees. The tip
                                            // mirrors to (X+80, Y), the body drops by 30 and the
                                            // base runs from X+34 to X+84.
                                            points[0] = new PointF(rect.X + rect.Width - tipX, rect.Y);
                                            points[1] = new PointF(0.42f * rect.Width + rect.X, offsetY + rect.Y);
                                            points[2] = new PointF(rect.Width + rect.X, offsetY + rect.Y);
                                            points[3] = new PointF(rect.Width + rect.X, tipY + rect.Y);
                                            points[4] = new PointF(rect.X, rect.Y + tipY);
                                            points[5] = new PointF(rect.X, offsetY + rect.Y);
                                            points[6] = new PointF(rect.Width * 0.17f + rect.X, offsetY + rect.Y);
                                        }
                                    }
                                    else
                                    {
                                        // Sector 7 is a steep tip on the last branch. The body
                                        // moves down by offsetY, the tip stays on the top edge at
                                        // tipX, and the wedge leaves the body's top edge at 58% to
                                        // 83% of the width. Adjustments 10000 and -80000 give
                                        // about 312.7 degrees, the tip (X+120, Y) and a base from
                                        // X+116 to X+166.
                                        bool inSector7 = tipAngle > 270f && tipAngle < 270f + diagonalAngle;
                                        if (inSector7)
                                        {
                                            float offsetY = tipY - rect.Height;
                                            points[0] = new PointF(rect.X + tipX, rect.Y);
                                            points[1] = new PointF(0.83f * rect.Width + rect.X, offsetY + rect.Y);
                                            points[2] = new PointF(rect.Width + rect.X, offsetY + rect.Y);
                                            points[3] = new PointF(rect.Width + rect.X, tipY + rect.Y);
                                            points[4] = new PointF(rect.X, rect.Y + tipY);
                                            points[5] = new PointF(rect.X, offsetY + rect.Y);
                                            points[6] = new PointF(0.58f * rect.Width + rect.X, offsetY + rect.Y);
                                        }
                                        else
                                        {
                                            bool inSector8 = tipAngle > 270f + diagonalAngle && tipAngle < 360f;
                                            if (inSector8)
                                            {
                                                // Sector 8 is a flat tip on the last branch, and the
                                                // wedge leaves the right edge at 17% to 42% of the
                                                // height. A tipY beyond the height drops the body by
                                                // offsetY and puts the tip on the top edge.
                                                // Otherwise the tip mirrors to rect.Height - tipY,
                                                // so adjustments 80000 and -10000 give (X+260, Y+40)
                                                // with the body unshifted.
                                                bool tipBeyondHeightRight = tipY > rect.Height;
                                                if (tipBeyondHeightRight)
                                                {
                                                    float offsetY = tipY - rect.Height;
                                                    points[0] = new PointF(rect.X + tipX, rect.Y);
                                                    points[1] = new PointF(rect.Width + rect.X, 0.42f * rect.Height + offsetY + rect.Y);
                                                    points[2] = new PointF(rect.Width + rect.X, tipY + rect.Y);
                                                    points[3] = new PointF(rect.X, tipY + rect.Y);
                                                    points[4] = new PointF(rect.X, rect.Y + offsetY);
                                                    points[5] = new PointF(rect.Width + rect.X, offsetY + rect.Y);
                                                    points[6] = new PointF(rect.Width + rect.X, offsetY + rect.Height * 0.17f + rect.Y);
                                                }
                                                else
                                                {
                                                    points[0] = new PointF(rect.X + tipX, rect.Y + rect.Height - tipY);
                                                    points[1] = new PointF(rect.Width + rect.X, 0.42f * rect.Height + rect.Y);
                                                    points[2] = new PointF(rect.Width + rect.X, rect.Height + rect.Y);
                                                    points[3] = new PointF(rect.X, rect.Height + rect.Y);
                                                    points[4] = new PointF(rect.X, rect.Y);
                                                    points[5] = new PointF(rect.Width + rect.X, rect.Y);
                                                    points[6] = new PointF(rect.Width + rect.X, rect.Height * 0.17f + rect.Y);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The points are joined in array order, so the outline runs from the tip to one
                // base point, around the body corners and back through the other base point.
                graphicsPath.AddPolygon(points);
                graphicsPath.CloseFigure();
            }
            // Holds null when the flag is off, or the polygon otherwise; the rectangle case
            // returned earlier.
            return graphicsPath;
        }

        /// <summary>
        /// Repeats CreatePath's tip and sector computation on ShapeContext's width and height, and
        /// moves the shape bounds by the offsets the body gets. It then trims the rectangle for the
        /// outline and alignment before handing it to AnnotationRenderer.DrawLabel.
        /// </summary>
        internal override void DrawText()
        {
            // This method has its own flag, separate from CreatePath's, and when it reports
            // disabled nothing is drawn.
            bool disabled = FeatureFlags.IsDisabled(12820U);
            if (!disabled)
            {
                float tipX = 0f;
                float tipY = 0f;
                float adjustX = 0f;
                float adjustY = 0f;
                // A tip within the size, which CreatePath draws as the plain rectangle, keeps the
                // unshifted bounds below, as sector 1 does.
                bool hasAdjustments = ShapeContext.AdjustmentValues != null && ShapeContext.AdjustmentValues.Values.Count > 1;
                if (hasAdjustments)
                {
                    adjustX = Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]);
                    adjustY = Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]);
                    // This is CreatePath's formula, but on ShapeContext's width and height instead
                    // of a passed rect. The text lines up with the path only while those sizes
                    // match the rect given to CreatePath.
                    tipX = ShapeContext.GetWidth() / 2f + ShapeContext.GetWidth() * Math.Abs(Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f);
                    tipY = ShapeContext.GetHeight() / 2f + ShapeContext.GetHeight() * Math.Abs(Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000f);
                }
                else
                {
                    adjustX = -20473f;
                    adjustY = 61957f;
                    tipX = ShapeContext.GetWidth() / 2f + ShapeContext.GetWidth() * Math.Abs(-0.20473f);
                    tipY = ShapeContext.GetHeight() / 2f + ShapeContext.GetHeight() * Math.Abs(0.61957f);
                }
                // The same diagonal angle as CreatePath, so the eight sector borders match.
                float diagonalAngle = (float)(Math.Atan((double)(ShapeContext.GetWidth() / ShapeContext.GetHeight())) * 180.0 / 3.1415926535897931);
                float tipAngle = 0f;
                // The same quadrant folding as CreatePath; a zero adjustment falls through to the
                // 360-minus branch.
                bool inFirstQuadrant = adjustX > 0f && adjustY > 0f;
                if (inFirstQuadrant)
                {
                    tipAngle = (float)(Math.Atan((double)(tipY / tipX)) * 180.0 / 3.1415926535897931);
                }
                else
                {
                    bool inSecondQuadrant = adjustX < 0f && adjustY > 0f;
                    if (inSecondQuadrant)
                    {
                        tipAngle = 180f - (float)(Math.Atan((double)(tipY / tipX)) * 180.0 / 3.1415926535897931);
                    }
                    else
                    {
                        bool inThirdQuadrant = adjustX < 0f && adjustY < 0f;
                        if (inThirdQuadrant)
                        {
                            tipAngle = 180f + (float)(Math.Atan((double)(tipY / tipX)) * 180.0 / 3.1415926535897931);
                        }
                        else
                        {
                            tipAngle = 360f - (float)(Math.Atan((double)(tipY / tipX)) * 180.0 / 3.1415926535897931);
                        }
                    }
                }
                // Each branch keeps GetBounds' width and height and moves its position by the
                // offsets CreatePath applies to the body in the same sector.
                RectangleF textBounds = default(RectangleF);
                bool inSector1 = (hasAdjustments && tipX <= ShapeContext.GetWidth() && tipY <= ShapeContext.GetHeight()) || (tipAngle > 0f && tipAngle < 90f - diagonalAngle);
                if (inSector1)
                {
                    textBounds = ShapeContext.GetBounds();
                }
                else
                {
                    bool inSector2 = tipAngle > 90f - diagonalAngle && tipAngle < 90f;
                    if (inSector2)
                    {
                        // Sector 2 leaves the body in place, as do the unshifted cases of sectors
                        // 3 and 8.
                        textBounds = ShapeContext.GetBounds();
                    }
                    else
                    {
                        bool inSector3 = tipAngle > 90f && tipAngle < 90f + diagonalAngle;
                        if (inSector3)
                        {
                            bool tipBeyondWidth = tipX > ShapeContext.GetWidth();
                            if (tipBeyondWidth)
                            {
                                float offsetX = tipX - ShapeContext.GetWidth();
                                // Follows the body right by offsetX, which is 80 for adjustments
                                // -90000 and 100000 on 200 x 100.
                                textBounds = new RectangleF(ShapeContext.GetLeft() + offsetX, ShapeContext.GetTop(), ShapeContext.GetBounds().Width, ShapeContext.GetBounds().Height);
                            }
                            else
                            {
                                textBounds = ShapeContext.GetBounds();
                            }
                        }
                        else
                        {
                            bool inSector4 = tipAngle > 90f + diagonalAngle && tipAngle < 180f;
                            if (inSector4)
                            {
                                float offsetX = tipX - ShapeContext.GetWidth();
                                // Sector 4 always moves the body right, so the text follows, by 60
                                // for adjustments -80000 and 10000.
                                textBounds = new RectangleF(ShapeContext.GetLeft() + offsetX, ShapeContext.GetTop(), ShapeContext.GetBounds().Width, ShapeContext.GetBounds().Height);
                            }
                            else
                            {
                                bool inSector5 = tipAngle > 180f && tipAngle < 180f + (90f - diagonalAngle);
                                if (inSector5)
                                {
                                    bool tipBeyondHeight = tipY > ShapeContext.GetHeight();
                                    if (tipBeyondHeight)
                                    {
                                        float offsetX = tipX - ShapeContext.GetWidth();
                                        float offsetY = tipY - ShapeContext.GetHeight();
                                        // Both offsets apply, matching the body that starts at
                                        // (offsetX, offsetY) in the path.
                                        textBounds = new RectangleF(ShapeContext.GetLeft() + offsetX, ShapeContext.GetTop() + offsetY, ShapeContext.GetBounds().Width, ShapeContext.GetBounds().Height);
                                    }
                                    else
                                    {
                                        float offsetX = tipX - ShapeContext.GetWidth();
                                        textBounds = new RectangleF(ShapeContext.GetLeft() + offsetX, ShapeContext.GetTop(), ShapeContext.GetBounds().Width, ShapeContext.GetBounds().Height);
                                    }
                                }
                                else
                                {
                                    bool inSector6 = tipAngle > 180f + (90f - diagonalAngle) && tipAngle < 270f;
                                    if (inSector6)
                                    {
                                        bool tipBeyondWidthBelow = tipX > ShapeContext.GetWidth();
                                        if (tipBeyondWidthBelow)
                                        {
                                            float offsetX = tipX - ShapeContext.GetWidth();
                                            float offsetY = tipY - ShapeContext.GetHeight();
                                            textBounds = new RectangleF(ShapeContext.GetLeft() + offsetX, ShapeContext.GetTop() + offsetY, ShapeContext.GetBounds().Width, ShapeContext.GetBounds().Height);
                                        }
                                        else
                                        {
                                            float offsetY = tipY - ShapeContext.GetHeight();
                                            // Only the vertical move applies, 30 for adjustments
                                            // -10000 and -80000 on 200 x 100.
                                            textBounds = new RectangleF(ShapeContext.GetLeft(), ShapeContext.GetTop() + offsetY, ShapeContext.GetBounds().Width, ShapeContext.GetBounds().Height);
                                        }
                                    }
                                    else
                                    {
                                        bool inSector7 = tipAngle > 270f && tipAngle < 270f + diagonalAngle;
                                        if (inSector7)
                                        {
                                            float offsetY = tipY - ShapeContext.GetHeight();
                                            // Sector 7 moves the body down only, so the text drops
                                            // by the same offsetY.
                                            textBounds = new RectangleF(ShapeContext.GetLeft(), ShapeContext.GetTop() + offsetY, ShapeContext.GetBounds().Width, ShapeContext.GetBounds().Height);
                                        }
                                        else
                                        {
                                            bool inSector8 = tipAngle > 270f + diagonalAngle && tipAngle < 360f;
                                            if (inSector8)
                                            {
                                                bool tipBeyondHeightRight = tipY > ShapeContext.GetHeight();
                                                if (tipBeyondHeightRight)
                                                {
                                                    float offsetY = tipY - ShapeContext.GetHeight();
                                                    // A tipY beyond the height dropped the body in
                                                    // CreatePath, so the text drops by the same amount.
                                                    textBounds = new RectangleF(ShapeContext.GetLeft(), ShapeContext.GetTop() + offsetY, ShapeContext.GetBounds().Width, ShapeContext.GetBounds().Height);
                                                }
                                                else
                                                {
                                                    textBounds = ShapeContext.GetBounds();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // RectangleF is a struct, so the trims below change only this copy.
                RectangleF textRect = textBounds;
                bool hasOutline = !ShapeContext.GetOutline().IsNone();
                if (hasOutline)
                {
                    // Negative amounts shrink every side. A 4-unit outline takes 2 off each edge
                    // and 4 off the width and height, keeping text off the half of the stroke that
                    // lies inside the shape.
                    textRect.Inflate(-(ShapeContext.GetOutline().GetWidth() / 2f), -(ShapeContext.GetOutline().GetWidth() / 2f));
                }
                // The indent is whatever GetFontQuarterSize returns for the shape's font.
                float indent = Annotations.Rendering.AnnotationRenderer.GetFontQuarterSize(ShapeContext.GetFont());
                // Left and Justify move the rectangle right by the indent without narrowing it.
                // Right and Distributed narrow it from the right. Any other alignment leaves it as
                // it is.
                switch (ShapeContext.GetHorizontalAlignment())
                {
                    case ShapeKind.LabelAlignment.Left:
                    case ShapeKind.LabelAlignment.Justify:
                        textRect.X += indent;
                        break;
                    case ShapeKind.LabelAlignment.Right:
                    case ShapeKind.LabelAlignment.Distributed:
                        textRect.Width -= indent;
                        break;
                }
                // Draws on the inherited GraphicsCanvas with the text, format, font, colour and
                // both alignments read from ShapeContext.
                Annotations.Rendering.AnnotationRenderer.DrawLabel(GraphicsCanvas, ShapeContext, textRect, ShapeContext.GetText(), ShapeContext.GetTextFormat(), ShapeContext.GetFont(), ShapeContext.GetTextColor(), ShapeContext.GetHorizontalAlignment(), ShapeContext.GetVerticalAlignment());
            }
        }
    }
}
