/*
 * Builds the outline of a rounded-rectangle callout with a triangular wedge running out to a tip,
 * and draws the callout's label text. The tip position comes from two adjustment values in
 * RenderContext.ShapeAdjustments, with built-in defaults when none match. Each value is divided by
 * 21600 and multiplied by the box width or height. CreatePath and DrawShape both turn the tip into
 * a direction angle and sort it into one of eight sectors whose limits depend on the box's
 * diagonal angle. CreatePath uses the sector to choose the edge the wedge leaves from, and whether
 * the body is shifted so the tip lands on the bounds' edge. DrawShape repeats the same calculation
 * so the text rectangle sits where the body was drawn.
 */
namespace App.Shapes.Callouts
{
    internal class WedgeCalloutShape : EngineCore.ShapeBase
    {
        /// <summary>
        /// Passes every argument straight to ShapeBase; the class declares no fields, so both
        /// overrides read everything they need from RenderContext.
        /// </summary>
        internal WedgeCalloutShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style)
            : base(context, left, top, style)
        {
        }

        /// <summary>
        /// Returns a new path for the given bounds. It reads the tip adjustments and returns a
        /// plain rounded rectangle when the tip lies inside the box. Otherwise it works out the
        /// tip's direction angle and adds the corner arcs and two wedge lines in the order the
        /// outline passes that sector's edge. Each call creates a fresh GraphicsPath, and nothing
        /// here keeps a reference to it.
        /// </summary>
        internal override System.Drawing.Drawing2D.GraphicsPath CreatePath(System.Drawing.RectangleF bounds)
        {
            System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
            float tipX = 0f;
            float tipY = 0f;
            System.Drawing.PointF[] points = new System.Drawing.PointF[7];
            // Side of the square each corner arc is drawn in, so it is the arc diameter: 0.3 of
            // the shorter side. For a 100 by 50 box it is 15, giving corners of radius 7.5.
            float cornerSize = 2f * System.Math.Min(bounds.Width, bounds.Height) * 0.15f;
            // Fallback adjustment values, kept when no entry below overrides them. Divided by
            // 21600 they put the tip at about 0.051 of the width and 1.206 of the height: just
            // right of the left edge and below the bottom edge.
            float adjustX = 1111f;
            float adjustY = 26041f;
            // The foreach casts every element to ShapeAdjustment, so an element of another type
            // throws InvalidCastException. An empty list skips straight to the defaults branch.
            System.Collections.ArrayList adjustments = RenderContext.ShapeAdjustments.Values;
            if (adjustments.Count > 0)
            {
                foreach (Adjustments.ShapeAdjustment adjustment in adjustments)
                {
                    // Only ids 327 and 328 are read and all others are ignored; if an id appears
                    // more than once, the last entry wins. Convert.ToSingle turns a null value
                    // into 0 and throws on a value it cannot convert.
                    if (adjustment.GetId() == 327)
                    {
                        adjustX = System.Convert.ToSingle(adjustment.GetValue());
                    }
                    if (adjustment.GetId() == 328)
                    {
                        adjustY = System.Convert.ToSingle(adjustment.GetValue());
                    }
                }
                // tipX and tipY are the sizes of the tip's offset from the box's top-left corner,
                // with the sign dropped by Math.Abs. The sign survives only in adjustX and
                // adjustY, which the branches below test to learn which side of the box the tip is
                // on. For example, adjustX of -10800 on a width of 100 gives tipX 50 with the tip
                // to the left.
                tipX = System.Math.Abs(bounds.Width * (adjustX / 21600f));
                tipY = System.Math.Abs(bounds.Height * (adjustY / 21600f));
                // When both adjustments are positive and the tip is within the width and height
                // (edges included), the tip is on or inside the box. No wedge is drawn and the
                // plain rounded rectangle is returned early.
                bool tipInsideBounds = adjustX > 0f && adjustY > 0f && tipX <= bounds.Width && tipY <= bounds.Height;
                if (tipInsideBounds)
                {
                    System.Drawing.SizeF size = new System.Drawing.SizeF(cornerSize, cornerSize);
                    System.Drawing.RectangleF rect = new System.Drawing.RectangleF(bounds.Location, size);
                    // The four arcs go clockwise on screen from top-left to bottom-left, reusing
                    // one rectangle by moving its X and Y. GraphicsPath joins each arc's start to
                    // the previous arc's end with a straight line, and those joins form the four
                    // edges.
                    graphicsPath.AddArc(rect, 180f, 90f);
                    rect.X = bounds.Right - cornerSize;
                    graphicsPath.AddArc(rect, 270f, 90f);
                    rect.Y = bounds.Bottom - cornerSize;
                    graphicsPath.AddArc(rect, 0f, 90f);
                    rect.X = bounds.Left;
                    graphicsPath.AddArc(rect, 90f, 90f);
                    graphicsPath.CloseFigure();
                    return graphicsPath;
                }
            }
            else
            {
                // With no adjustments the defaults are set again and the tip is computed without
                // the inside-the-box test. For a positive height the default tipY is about 1.206
                // times the height, so the tip is below the box and a wedge is drawn.
                adjustX = 1111f;
                adjustY = 26041f;
                tipX = bounds.Width * System.Math.Abs(adjustX / 21600f);
                tipY = bounds.Height * System.Math.Abs(adjustY / 21600f);
            }
            // Angle in degrees between the vertical and the box diagonal, atan(width / height): 45
            // for a square, about 63.43 for a 100 by 50 box. The sector limits below are 90 - d,
            // 90, 90 + d, 180, 270 - d, 270, 270 + d and 360, where d is this angle.
            float diagonalAngle = (float)(System.Math.Atan((double)(bounds.Width / bounds.Height)) * 180.0 / 3.1415926535897931);
            // Direction of the tip in degrees from 0 to 360. Because y grows downward, 0 points
            // right and the value grows clockwise on screen: 90 is down, 180 left, 270 up. Each
            // branch picks the arctangent form for the quadrant given by the signs of adjustX and
            // adjustY.
            float tipAngle = 0f;
            if (adjustX > 0f && adjustY > 0f)
            {
                // Tip below the box and left of centre, with the angle measured from the box
                // centre. Default example for 100 by 50: tipX 5.14, tipY 60.28, so 90 + atan(44.86
                // / 35.28) is about 141.8. That falls inside sector three (90 to 153.43), which
                // puts the wedge on the bottom edge.
                if (tipX < bounds.Width / 2f && tipY > bounds.Height)
                {
                    tipAngle = 90f + (float)(System.Math.Atan((double)((bounds.Width / 2f - tipX) / (tipY - bounds.Height / 2f))) * 180.0 / 3.1415926535897931);
                }
                else if (tipX > bounds.Width && tipY < bounds.Height / 2f)
                {
                    // Tip right of the box and above its middle: 360 minus the tip's rise above
                    // the horizontal through the centre, so the angle lands just below 360.
                    tipAngle = 360f - (float)(System.Math.Atan((double)((bounds.Height / 2f - tipY) / (tipX - bounds.Width / 2f))) * 180.0 / 3.1415926535897931);
                }
                else
                {
                    // Any other positive pair takes the arctangent from the box's top-left corner,
                    // not from the centre as the two cases above do. For a tip inside the box this
                    // gives a value between 0 and 90.
                    tipAngle = (float)(System.Math.Atan((double)(tipY / tipX)) * 180.0 / 3.1415926535897931);
                }
            }
            else if (adjustX < 0f && adjustY > 0f)
            {
                // Tip left of the box, using width / 2 + tipX as the horizontal distance from the
                // centre. Below the middle the angle is 90 plus the offset from straight down;
                // above it, 180 plus the offset from straight left.
                if (tipY > bounds.Height / 2f)
                {
                    tipAngle = 90f + (float)(System.Math.Atan((double)((bounds.Width / 2f + tipX) / (tipY - bounds.Height / 2f))) * 180.0 / 3.1415926535897931);
                }
                else
                {
                    tipAngle = 180f + (float)(System.Math.Atan((double)((bounds.Height / 2f - tipY) / (tipX + bounds.Width / 2f))) * 180.0 / 3.1415926535897931);
                }
            }
            else if (adjustX < 0f && adjustY < 0f)
            {
                // Both adjustments negative puts the tip up and to the left, so the angle is 180
                // plus its rise above the horizontal through the centre, between 180 and 270.
                tipAngle = 180f + (float)(System.Math.Atan((double)((bounds.Height / 2f + tipY) / (tipX + bounds.Width / 2f))) * 180.0 / 3.1415926535897931);
            }
            else if (tipX > bounds.Width / 2f)
            {
                // Reached for every other sign combination: adjustY negative with adjustX zero or
                // positive, and any case where either adjustment is exactly zero. With the tip
                // right of centre the angle is 360 minus its rise from the centre.
                tipAngle = 360f - (float)(System.Math.Atan((double)((bounds.Height / 2f + tipY) / (tipX - bounds.Width / 2f))) * 180.0 / 3.1415926535897931);
            }
            else
            {
                // Tip at or left of centre: 180 plus its rise above the horizontal, using width /
                // 2 - tipX as the horizontal distance.
                tipAngle = 180f + (float)(System.Math.Atan((double)((bounds.Height / 2f + tipY) / (bounds.Width / 2f - tipX))) * 180.0 / 3.1415926535897931);
            }
            // Each sector fixes which edge the wedge base sits on, at 0.17 and 0.42 or 0.58 and
            // 0.83 of that edge, and whether the body is shifted right by tipX, down by tipY, or
            // both. The ranges are open except the fourth, which includes 180. An angle exactly on
            // another limit, such as exactly 90, matches no branch, and the figure is then closed
            // with nothing added.
            bool inFirstSector = tipAngle > 0f && tipAngle < 90f - diagonalAngle;
            if (inFirstSector)
            {
                System.Drawing.SizeF size = new System.Drawing.SizeF(cornerSize, cornerSize);
                System.Drawing.RectangleF rect = new System.Drawing.RectangleF(bounds.Location, size);
                // Sector one puts the base on the right edge at 0.58 and 0.83 of the height. The
                // two lines go between the top-right and bottom-right arcs because that is where
                // the clockwise outline runs down the right edge; placed elsewhere they would cut
                // the wedge across the body.
                points[0] = new System.Drawing.PointF(bounds.X + bounds.Width, bounds.Y + bounds.Height * 0.58f);
                points[1] = new System.Drawing.PointF(bounds.X + tipX, bounds.Y + tipY);
                points[2] = new System.Drawing.PointF(bounds.X + bounds.Width, bounds.Y + bounds.Height * 0.83f);
                graphicsPath.AddArc(rect, 180f, 90f);
                rect.X = bounds.Right - cornerSize;
                graphicsPath.AddArc(rect, 270f, 90f);
                graphicsPath.AddLine(points[0], points[1]);
                graphicsPath.AddLine(points[1], points[2]);
                rect.Y = bounds.Bottom - cornerSize;
                graphicsPath.AddArc(rect, 0f, 90f);
                rect.X = bounds.Left;
                graphicsPath.AddArc(rect, 90f, 90f);
            }
            else if (tipAngle > 90f - diagonalAngle && tipAngle < 90f)
            {
                System.Drawing.SizeF size = new System.Drawing.SizeF(cornerSize, cornerSize);
                System.Drawing.RectangleF rect = new System.Drawing.RectangleF(bounds.Location, size);
                // Sector two puts the base on the bottom edge, listed from 0.83 to 0.58 of the
                // width because the outline runs leftward along the bottom. The lines therefore
                // sit between the bottom-right and bottom-left arcs.
                points[0] = new System.Drawing.PointF(bounds.X + bounds.Width * 0.83f, bounds.Y + bounds.Height);
                points[1] = new System.Drawing.PointF(bounds.X + tipX, bounds.Y + tipY);
                points[2] = new System.Drawing.PointF(bounds.X + bounds.Width * 0.58f, bounds.Y + bounds.Height);
                graphicsPath.AddArc(rect, 180f, 90f);
                rect.X = bounds.Right - cornerSize;
                graphicsPath.AddArc(rect, 270f, 90f);
                rect.Y = bounds.Bottom - cornerSize;
                graphicsPath.AddArc(rect, 0f, 90f);
                graphicsPath.AddLine(points[0], points[1]);
                graphicsPath.AddLine(points[1], points[2]);
                rect.X = bounds.Left;
                graphicsPath.AddArc(rect, 90f, 90f);
            }
            else if (tipAngle > 90f && tipAngle < 90f + diagonalAngle)
            {
                // Sector three keeps the base on the bottom edge at 0.42 and 0.17 of the width.
                // With adjustX negative the tip is left of the box, so the body, arcs and base
                // points are all moved right by tipX and the tip is put at bounds.X. For example,
                // width 100 with tipX 25 draws the body from X + 25 to X + 125.
                bool xNegative = adjustX < 0f;
                if (xNegative)
                {
                    System.Drawing.SizeF size = new System.Drawing.SizeF(cornerSize, cornerSize);
                    float offsetX = tipX;
                    System.Drawing.RectangleF rect = new System.Drawing.RectangleF(bounds.Location, size);
                    points[0] = new System.Drawing.PointF(offsetX + 0.42f * bounds.Width + bounds.X, bounds.Height + bounds.Y);
                    points[1] = new System.Drawing.PointF(bounds.X, tipY + bounds.Y);
                    points[2] = new System.Drawing.PointF(offsetX + 0.17f * bounds.Width + bounds.X, bounds.Height + bounds.Y);
                    rect.X += offsetX;
                    graphicsPath.AddArc(rect, 180f, 90f);
                    rect.X = bounds.Right - cornerSize + offsetX;
                    graphicsPath.AddArc(rect, 270f, 90f);
                    rect.Y = bounds.Bottom - cornerSize;
                    graphicsPath.AddArc(rect, 0f, 90f);
                    graphicsPath.AddLine(points[0], points[1]);
                    graphicsPath.AddLine(points[1], points[2]);
                    rect.X = bounds.Left + offsetX;
                    graphicsPath.AddArc(rect, 90f, 90f);
                }
                else
                {
                    // Non-negative adjustX: no shift, and the tip is used where it was computed;
                    // this is the branch the default adjustments reach.
                    System.Drawing.SizeF size = new System.Drawing.SizeF(cornerSize, cornerSize);
                    System.Drawing.RectangleF rect = new System.Drawing.RectangleF(bounds.Location, size);
                    points[0] = new System.Drawing.PointF(0.42f * bounds.Width + bounds.X, bounds.Height + bounds.Y);
                    points[1] = new System.Drawing.PointF(bounds.X + tipX, tipY + bounds.Y);
                    points[2] = new System.Drawing.PointF(0.17f * bounds.Width + bounds.X, bounds.Height + bounds.Y);
                    graphicsPath.AddArc(rect, 180f, 90f);
                    rect.X = bounds.Right - cornerSize;
                    graphicsPath.AddArc(rect, 270f, 90f);
                    rect.Y = bounds.Bottom - cornerSize;
                    graphicsPath.AddArc(rect, 0f, 90f);
                    graphicsPath.AddLine(points[0], points[1]);
                    graphicsPath.AddLine(points[1], points[2]);
                    rect.X = bounds.Left;
                    graphicsPath.AddArc(rect, 90f, 90f);
                }
            }
            else if (tipAngle > 90f + diagonalAngle && tipAngle <= 180f)
            {
                // Sector four, the tip to the left up to exactly 180, puts the base on the left
                // edge at 0.83 then 0.58 of the height. The body moves right by tipX whatever the
                // sign of adjustX, and the tip is placed at bounds.X. The wedge lines come after
                // the bottom-left arc, so the closing line runs from the base's upper point up to
                // the first arc.
                System.Drawing.SizeF size = new System.Drawing.SizeF(cornerSize, cornerSize);
                System.Drawing.RectangleF rect = new System.Drawing.RectangleF(bounds.Location, size);
                float offsetX = tipX;
                points[0] = new System.Drawing.PointF(offsetX + bounds.X, bounds.Height * 0.83f + bounds.Y);
                points[1] = new System.Drawing.PointF(bounds.X, tipY + bounds.Y);
                points[2] = new System.Drawing.PointF(offsetX + bounds.X, bounds.Height * 0.58f + bounds.Y);
                rect.X += offsetX;
                graphicsPath.AddArc(rect, 180f, 90f);
                rect.X = bounds.Right - cornerSize + offsetX;
                graphicsPath.AddArc(rect, 270f, 90f);
                rect.Y = bounds.Bottom - cornerSize;
                graphicsPath.AddArc(rect, 0f, 90f);
                rect.X = bounds.Left + offsetX;
                graphicsPath.AddArc(rect, 90f, 90f);
                graphicsPath.AddLine(points[0], points[1]);
                graphicsPath.AddLine(points[1], points[2]);
            }
            else if (tipAngle > 180f && tipAngle < 180f + (90f - diagonalAngle))
            {
                // Sector five puts the base on the left edge at 0.42 and 0.17 of the height. With
                // adjustY negative the tip is above and to the left, so the body moves right by
                // tipX and down by tipY and the tip sits at the bounds' top-left corner.
                bool yNegative = adjustY < 0f;
                if (yNegative)
                {
                    System.Drawing.SizeF size = new System.Drawing.SizeF(cornerSize, cornerSize);
                    System.Drawing.RectangleF rect = new System.Drawing.RectangleF(bounds.Location, size);
                    float offsetX = tipX;
                    float offsetY = tipY;
                    points[0] = new System.Drawing.PointF(offsetX + bounds.X, bounds.Height * 0.42f + offsetY + bounds.Y);
                    points[1] = new System.Drawing.PointF(bounds.X, bounds.Y);
                    points[2] = new System.Drawing.PointF(offsetX + bounds.X, bounds.Height * 0.17f + offsetY + bounds.Y);
                    rect.X += offsetX;
                    rect.Y += offsetY;
                    graphicsPath.AddArc(rect, 180f, 90f);
                    rect.X = bounds.Right - cornerSize + offsetX;
                    graphicsPath.AddArc(rect, 270f, 90f);
                    rect.Y = bounds.Bottom - cornerSize + offsetY;
                    graphicsPath.AddArc(rect, 0f, 90f);
                    rect.X = bounds.Left + offsetX;
                    graphicsPath.AddArc(rect, 90f, 90f);
                    graphicsPath.AddLine(points[0], points[1]);
                    graphicsPath.AddLine(points[1], points[2]);
                }
                else
                {
                    // Non-negative adjustY: the body moves right only, and the tip keeps its
                    // height, bounds.Y + tipY.
                    System.Drawing.SizeF size = new System.Drawing.SizeF(cornerSize, cornerSize);
                    System.Drawing.RectangleF rect = new System.Drawing.RectangleF(bounds.Location, size);
                    float offsetX = tipX;
                    points[0] = new System.Drawing.PointF(offsetX + bounds.X, bounds.Height * 0.42f + bounds.Y);
                    points[1] = new System.Drawing.PointF(bounds.X, tipY + bounds.Y);
                    points[2] = new System.Drawing.PointF(offsetX + bounds.X, bounds.Height * 0.17f + bounds.Y);
                    rect.X += offsetX;
                    graphicsPath.AddArc(rect, 180f, 90f);
                    rect.X = bounds.Right - cornerSize + offsetX;
                    graphicsPath.AddArc(rect, 270f, 90f);
                    rect.Y = bounds.Bottom - cornerSize;
                    graphicsPath.AddArc(rect, 0f, 90f);
                    rect.X = bounds.Left + offsetX;
                    graphicsPath.AddArc(rect, 90f, 90f);
                    graphicsPath.AddLine(points[0], points[1]);
                    graphicsPath.AddLine(points[1], points[2]);
                }
            }
            else if (tipAngle > 180f + (90f - diagonalAngle) && tipAngle < 270f)
            {
                // Sector six puts the base on the top edge at 0.17 and 0.42 of the width. It is
                // drawn right after the top-left arc because the outline runs rightward along the
                // top there. Negative adjustX shifts the body right and down and puts the tip at
                // the bounds' top-left corner.
                bool xNegative = adjustX < 0f;
                if (xNegative)
                {
                    System.Drawing.SizeF size = new System.Drawing.SizeF(cornerSize, cornerSize);
                    System.Drawing.RectangleF rect = new System.Drawing.RectangleF(bounds.Location, size);
                    float offsetX = tipX;
                    float offsetY = tipY;
                    points[0] = new System.Drawing.PointF(offsetX + 0.17f * bounds.Width + bounds.X, offsetY + bounds.Y);
                    points[1] = new System.Drawing.PointF(bounds.X, bounds.Y);
                    points[2] = new System.Drawing.PointF(offsetX + 0.42f * bounds.Width + bounds.X, offsetY + bounds.Y);
                    rect.X += offsetX;
                    rect.Y += offsetY;
                    graphicsPath.AddArc(rect, 180f, 90f);
                    graphicsPath.AddLine(points[0], points[1]);
                    graphicsPath.AddLine(points[1], points[2]);
                    rect.X = bounds.Right - cornerSize + offsetX;
                    graphicsPath.AddArc(rect, 270f, 90f);
                    rect.Y = bounds.Bottom - cornerSize + offsetY;
                    graphicsPath.AddArc(rect, 0f, 90f);
                    rect.X = bounds.Left + offsetX;
                    graphicsPath.AddArc(rect, 90f, 90f);
                }
                else
                {
                    // Otherwise only a downward shift by tipY is applied, and the tip sits on
                    // bounds.Y at its own x, bounds.X + tipX.
                    System.Drawing.SizeF size = new System.Drawing.SizeF(cornerSize, cornerSize);
                    System.Drawing.RectangleF rect = new System.Drawing.RectangleF(bounds.Location, size);
                    float offsetY = tipY;
                    points[0] = new System.Drawing.PointF(bounds.Width * 0.17f + bounds.X, offsetY + bounds.Y);
                    points[1] = new System.Drawing.PointF(bounds.X + tipX, bounds.Y);
                    points[2] = new System.Drawing.PointF(0.42f * bounds.Width + bounds.X, offsetY + bounds.Y);
                    rect.Y += offsetY;
                    graphicsPath.AddArc(rect, 180f, 90f);
                    graphicsPath.AddLine(points[0], points[1]);
                    graphicsPath.AddLine(points[1], points[2]);
                    rect.X = bounds.Right - cornerSize;
                    graphicsPath.AddArc(rect, 270f, 90f);
                    rect.Y = bounds.Bottom - cornerSize + offsetY;
                    graphicsPath.AddArc(rect, 0f, 90f);
                    rect.X = bounds.Left;
                    graphicsPath.AddArc(rect, 90f, 90f);
                }
            }
            else if (tipAngle > 270f && tipAngle < 270f + diagonalAngle)
            {
                // Sector seven puts the base on the top edge at 0.58 and 0.83 of the width. The
                // body is shifted down by tipY, and the tip sits on bounds.Y at bounds.X + tipX.
                bool tipBeyondRight = tipX > bounds.Width;
                if (tipBeyondRight)
                {
                    System.Drawing.SizeF size = new System.Drawing.SizeF(cornerSize, cornerSize);
                    System.Drawing.RectangleF rect = new System.Drawing.RectangleF(bounds.Location, size);
                    float offsetY = tipY;
                    points[0] = new System.Drawing.PointF(0.58f * bounds.Width + bounds.X, offsetY + bounds.Y);
                    points[1] = new System.Drawing.PointF(bounds.X + tipX, bounds.Y);
                    points[2] = new System.Drawing.PointF(0.83f * bounds.Width + bounds.X, offsetY + bounds.Y);
                    rect.Y += offsetY;
                    graphicsPath.AddArc(rect, 180f, 90f);
                    graphicsPath.AddLine(points[0], points[1]);
                    graphicsPath.AddLine(points[1], points[2]);
                    rect.X = bounds.Right - cornerSize;
                    graphicsPath.AddArc(rect, 270f, 90f);
                    rect.Y = bounds.Bottom - cornerSize + offsetY;
                    graphicsPath.AddArc(rect, 0f, 90f);
                    rect.X = bounds.Left;
                    graphicsPath.AddArc(rect, 90f, 90f);
                }
                else
                {
                    System.Drawing.SizeF size = new System.Drawing.SizeF(cornerSize, cornerSize);
                    System.Drawing.RectangleF rect = new System.Drawing.RectangleF(bounds.Location, size);
                    float offsetY = tipY;
                    points[0] = new System.Drawing.PointF(0.58f * bounds.Width + bounds.X, offsetY + bounds.Y);
                    points[1] = new System.Drawing.PointF(bounds.X + tipX, bounds.Y);
                    points[2] = new System.Drawing.PointF(0.83f * bounds.Width + bounds.X, offsetY + bounds.Y);
                    rect.Y += offsetY;
                    graphicsPath.AddArc(rect, 180f, 90f);
                    graphicsPath.AddLine(points[0], points[1]);
                    graphicsPath.AddLine(points[1], points[2]);
                    rect.X = bounds.Right - cornerSize;
                    graphicsPath.AddArc(rect, 270f, 90f);
                    rect.Y = bounds.Bottom - cornerSize + offsetY;
                    graphicsPath.AddArc(rect, 0f, 90f);
                    rect.X = bounds.Left;
                    graphicsPath.AddArc(rect, 90f, 90f);
                }
            }
            else if (tipAngle > 270f + diagonalAngle && tipAngle < 360f)
            {
                // Sector eight puts the base on the right edge at 0.17 and 0.42 of the height,
                // between the top-right and bottom-right arcs. Negative adjustY shifts the body
                // down by tipY and puts the tip on bounds.Y.
                bool yNegative = adjustY < 0f;
                if (yNegative)
                {
                    System.Drawing.SizeF size = new System.Drawing.SizeF(cornerSize, cornerSize);
                    System.Drawing.RectangleF rect = new System.Drawing.RectangleF(bounds.Location, size);
                    float offsetY = tipY;
                    points[0] = new System.Drawing.PointF(bounds.Width + bounds.X, offsetY + bounds.Height * 0.17f + bounds.Y);
                    points[1] = new System.Drawing.PointF(bounds.X + tipX, bounds.Y);
                    points[2] = new System.Drawing.PointF(bounds.Width + bounds.X, 0.42f * bounds.Height + offsetY + bounds.Y);
                    rect.Y += offsetY;
                    graphicsPath.AddArc(rect, 180f, 90f);
                    rect.X = bounds.Right - cornerSize;
                    graphicsPath.AddArc(rect, 270f, 90f);
                    graphicsPath.AddLine(points[0], points[1]);
                    graphicsPath.AddLine(points[1], points[2]);
                    rect.Y = bounds.Bottom - cornerSize + offsetY;
                    graphicsPath.AddArc(rect, 0f, 90f);
                    rect.X = bounds.Left;
                    graphicsPath.AddArc(rect, 90f, 90f);
                }
                else
                {
                    // Non-negative adjustY: no shift, and the tip sits at bounds.X + tipX,
                    // bounds.Y + tipY.
                    System.Drawing.SizeF size = new System.Drawing.SizeF(cornerSize, cornerSize);
                    System.Drawing.RectangleF rect = new System.Drawing.RectangleF(bounds.Location, size);
                    points[0] = new System.Drawing.PointF(bounds.Width + bounds.X, bounds.Height * 0.17f + bounds.Y);
                    points[1] = new System.Drawing.PointF(bounds.X + tipX, bounds.Y + tipY);
                    points[2] = new System.Drawing.PointF(bounds.Width + bounds.X, 0.42f * bounds.Height + bounds.Y);
                    graphicsPath.AddArc(rect, 180f, 90f);
                    rect.X = bounds.Right - cornerSize;
                    graphicsPath.AddArc(rect, 270f, 90f);
                    graphicsPath.AddLine(points[0], points[1]);
                    graphicsPath.AddLine(points[1], points[2]);
                    rect.Y = bounds.Bottom - cornerSize;
                    graphicsPath.AddArc(rect, 0f, 90f);
                    rect.X = bounds.Left;
                    graphicsPath.AddArc(rect, 90f, 90f);
                }
            }
            // Joins the last point back to the first arc's start, whichever sector branch ran.
            graphicsPath.CloseFigure();
            return graphicsPath;
        }

        /// <summary>
        /// Draws only the label. It repeats CreatePath's tip and angle calculation, but from
        /// RenderContext.GetWidth and GetHeight instead of a bounds argument. It then places the
        /// text rectangle where CreatePath put the body, so the text stays on the body rather than
        /// in the space taken by the wedge.
        /// </summary>
        internal override void DrawShape()
        {
            // Clears any transform left on Canvas before the label is drawn.
            Canvas.ResetTransform();
            float tipX = 0f;
            float tipY = 0f;
            float adjustX = 1111f;
            float adjustY = 26041f;
            // Same adjustment rules as CreatePath: only ids 327 and 328 count, the last match
            // wins, and every element must be a ShapeAdjustment.
            System.Collections.ArrayList adjustments = RenderContext.ShapeAdjustments.Values;
            bool hasAdjustments = adjustments.Count > 0;
            if (hasAdjustments)
            {
                foreach (Adjustments.ShapeAdjustment adjustment in adjustments)
                {
                    if (adjustment.GetId() == 327)
                    {
                        adjustX = System.Convert.ToSingle(adjustment.GetValue());
                    }
                    if (adjustment.GetId() == 328)
                    {
                        adjustY = System.Convert.ToSingle(adjustment.GetValue());
                    }
                }
                // The text lines up with the outline only when GetWidth and GetHeight equal the
                // bounds given to CreatePath. There is no tip-inside-box test here. Such a tip
                // gives an angle between 0 and 90, which, unless it hits a sector limit, lands in
                // sector one or two. Those sectors use the unshifted bounds, matching the plain
                // rectangle CreatePath returns in that case.
                tipX = System.Math.Abs(RenderContext.GetWidth() * (adjustX / 21600f));
                tipY = System.Math.Abs(RenderContext.GetHeight() * (adjustY / 21600f));
            }
            else
            {
                adjustX = 1111f;
                adjustY = 26041f;
                tipX = RenderContext.GetWidth() * System.Math.Abs(adjustX / 21600f);
                tipY = RenderContext.GetHeight() * System.Math.Abs(adjustY / 21600f);
            }
            // Same diagonal angle, taken from the context's width and height.
            float diagonalAngle = (float)(System.Math.Atan((double)(RenderContext.GetWidth() / RenderContext.GetHeight())) * 180.0 / 3.1415926535897931);
            float tipAngle = 0f;
            if (adjustX > 0f && adjustY > 0f)
            {
                if (tipX < RenderContext.GetWidth() / 2f && tipY > RenderContext.GetHeight())
                {
                    tipAngle = 90f + (float)(System.Math.Atan((double)((RenderContext.GetWidth() / 2f - tipX) / (tipY - RenderContext.GetHeight() / 2f))) * 180.0 / 3.1415926535897931);
                }
                else if (tipX > RenderContext.GetWidth() && tipY < RenderContext.GetHeight() / 2f)
                {
                    tipAngle = 360f - (float)(System.Math.Atan((double)((RenderContext.GetHeight() / 2f - tipY) / (tipX - RenderContext.GetWidth() / 2f))) * 180.0 / 3.1415926535897931);
                }
                else
                {
                    tipAngle = (float)(System.Math.Atan((double)(tipY / tipX)) * 180.0 / 3.1415926535897931);
                }
            }
            else if (adjustX < 0f && adjustY > 0f)
            {
                if (tipY > RenderContext.GetHeight() / 2f)
                {
                    tipAngle = 90f + (float)(System.Math.Atan((double)((RenderContext.GetWidth() / 2f + tipX) / (tipY - RenderContext.GetHeight() / 2f))) * 180.0 / 3.1415926535897931);
                }
                else
                {
                    tipAngle = 180f + (float)(System.Math.Atan((double)((RenderContext.GetHeight() / 2f - tipY) / (tipX + RenderContext.GetWidth() / 2f))) * 180.0 / 3.1415926535897931);
                }
            }
            else if (adjustX < 0f && adjustY < 0f)
            {
                tipAngle = 180f + (float)(System.Math.Atan((double)((RenderContext.GetHeight() / 2f + tipY) / (tipX + RenderContext.GetWidth() / 2f))) * 180.0 / 3.1415926535897931);
            }
            else if (tipX > RenderContext.GetWidth() / 2f)
            {
                tipAngle = 360f - (float)(System.Math.Atan((double)((RenderContext.GetHeight() / 2f + tipY) / (tipX - RenderContext.GetWidth() / 2f))) * 180.0 / 3.1415926535897931);
            }
            else
            {
                tipAngle = 180f + (float)(System.Math.Atan((double)((RenderContext.GetHeight() / 2f + tipY) / (RenderContext.GetWidth() / 2f - tipX))) * 180.0 / 3.1415926535897931);
            }
            // default(RectangleF) is an empty rectangle at the origin; it stays that way when
            // tipAngle equals a sector limit and no branch below assigns it.
            System.Drawing.RectangleF textBounds = default(System.Drawing.RectangleF);
            bool inFirstSector = tipAngle > 0f && tipAngle < 90f - diagonalAngle;
            // Each sector applies the shift CreatePath gives the body. Sectors one and two, sector
            // three with non-negative adjustX, and sector eight with non-negative adjustY use
            // GetBounds unchanged. The rest move the left edge by tipX, the top by tipY, or both,
            // while keeping GetBounds' width and height.
            if (inFirstSector)
            {
                textBounds = RenderContext.GetBounds();
            }
            else
            {
                bool inSecondSector = tipAngle > 90f - diagonalAngle && tipAngle < 90f;
                if (inSecondSector)
                {
                    textBounds = RenderContext.GetBounds();
                }
                else
                {
                    bool inThirdSector = tipAngle > 90f && tipAngle < 90f + diagonalAngle;
                    if (inThirdSector)
                    {
                        bool xNegative = adjustX < 0f;
                        if (xNegative)
                        {
                            float offsetX = tipX;
                            // Matches sector three's negative-adjustX body in CreatePath, moved
                            // right by tipX.
                            textBounds = new System.Drawing.RectangleF(RenderContext.GetLeft() + offsetX, RenderContext.GetTop(), RenderContext.GetBounds().Width, RenderContext.GetBounds().Height);
                        }
                        else
                        {
                            textBounds = RenderContext.GetBounds();
                        }
                    }
                    else
                    {
                        bool inFourthSector = tipAngle > 90f + diagonalAngle && tipAngle <= 180f;
                        if (inFourthSector)
                        {
                            float offsetX = tipX;
                            textBounds = new System.Drawing.RectangleF(RenderContext.GetLeft() + offsetX, RenderContext.GetTop(), RenderContext.GetBounds().Width, RenderContext.GetBounds().Height);
                        }
                        else
                        {
                            bool inFifthSector = tipAngle > 180f && tipAngle < 180f + (90f - diagonalAngle);
                            if (inFifthSector)
                            {
                                bool yNegative = adjustY < 0f;
                                if (yNegative)
                                {
                                    float offsetX = tipX;
                                    float offsetY = tipY;
                                    // Matches sector five with adjustY negative: moved right by
                                    // tipX and down by tipY.
                                    textBounds = new System.Drawing.RectangleF(RenderContext.GetLeft() + offsetX, RenderContext.GetTop() + offsetY, RenderContext.GetBounds().Width, RenderContext.GetBounds().Height);
                                }
                                else
                                {
                                    float offsetX = tipX;
                                    textBounds = new System.Drawing.RectangleF(RenderContext.GetLeft() + offsetX, RenderContext.GetTop(), RenderContext.GetBounds().Width, RenderContext.GetBounds().Height);
                                }
                            }
                            else
                            {
                                bool inSixthSector = tipAngle > 180f + (90f - diagonalAngle) && tipAngle < 270f;
                                if (inSixthSector)
                                {
                                    bool xNegative = adjustX < 0f;
                                    if (xNegative)
                                    {
                                        float offsetX = tipX;
                                        float offsetY = tipY;
                                        textBounds = new System.Drawing.RectangleF(RenderContext.GetLeft() + offsetX, RenderContext.GetTop() + offsetY, RenderContext.GetBounds().Width, RenderContext.GetBounds().Height);
                                    }
                                    else
                                    {
                                        float offsetY = tipY;
                                        // Matches sector six with non-negative adjustX: moved down
                                        // by tipY only.
                                        textBounds = new System.Drawing.RectangleF(RenderContext.GetLeft(), RenderContext.GetTop() + offsetY, RenderContext.GetBounds().Width, RenderContext.GetBounds().Height);
                                    }
                                }
                                else
                                {
                                    bool inSeventhSector = tipAngle > 270f && tipAngle < 270f + diagonalAngle;
                                    if (inSeventhSector)
                                    {
                                        float offsetY = tipY;
                                        textBounds = new System.Drawing.RectangleF(RenderContext.GetLeft(), RenderContext.GetTop() + offsetY, RenderContext.GetBounds().Width, RenderContext.GetBounds().Height);
                                    }
                                    else
                                    {
                                        bool inEighthSector = tipAngle > 270f + diagonalAngle && tipAngle < 360f;
                                        if (inEighthSector)
                                        {
                                            bool yNegative = adjustY < 0f;
                                            if (yNegative)
                                            {
                                                float offsetY = tipY;
                                                textBounds = new System.Drawing.RectangleF(RenderContext.GetLeft(), RenderContext.GetTop() + offsetY, RenderContext.GetBounds().Width, RenderContext.GetBounds().Height);
                                            }
                                            else
                                            {
                                                textBounds = RenderContext.GetBounds();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // RectangleF is a struct, so this copy can be inset and padded without changing
            // textBounds.
            System.Drawing.RectangleF labelRect = textBounds;
            bool hasOutline = !RenderContext.GetLine().IsNone();
            if (hasOutline)
            {
                // With an outline, every side moves in by half the line width; a line width of 4
                // shrinks the rectangle by 4 in both width and height.
                labelRect.Inflate(-(RenderContext.GetLine().GetWidth() / 2f), -(RenderContext.GetLine().GetWidth() / 2f));
            }
            // Padding from GraphicsHelper.GetQuarterFontSize for the label font, used only by the
            // four alignments below.
            float fontPadding = ChartGraphics.GraphicsHelper.GetQuarterFontSize(RenderContext.GetFont());
            switch (RenderContext.GetHorizontalAlignment())
            {
                // Left alignments move X right by the padding and keep the width, so the right
                // edge moves by the same amount. Right alignments shrink the width instead,
                // keeping the left edge. Every other alignment gets no padding.
                case ShapeKind.LabelAlignment.Left:
                case ShapeKind.LabelAlignment.BottomLeft:
                    labelRect.X += fontPadding;
                    break;
                case ShapeKind.LabelAlignment.Right:
                case ShapeKind.LabelAlignment.BottomRight:
                    labelRect.Width -= fontPadding;
                    break;
            }
            // Text, direction, font, colour and both alignments all come from RenderContext; only
            // the rectangle is computed here.
            ChartGraphics.GraphicsHelper.DrawLabel(Canvas, RenderContext, labelRect, RenderContext.GetText(), RenderContext.GetTextDirection(), RenderContext.GetFont(), RenderContext.GetTextColor(), RenderContext.GetHorizontalAlignment(), RenderContext.GetVerticalAlignment());
        }
    }
}
