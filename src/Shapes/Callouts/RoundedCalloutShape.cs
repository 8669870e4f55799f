/*
 * Builds a rounded-rectangle speech callout with a triangular pointer, both as a GDI+ outline and
 * as a placed text label. CreateOutline and DrawShape each work out the same pointer tip from up
 * to two adjustment values, where 100000 stands for the full width or height. Each method then
 * sorts the tip's direction into one of eight sectors bounded by the body's diagonals. The outline
 * inserts the pointer into the edge that faces the tip, and for several left- and up-facing
 * sectors it offsets the body so the tip lands on the rectangle's left or top edge. DrawShape
 * repeats that sorting to move the text area by the same offset, trims it for the border and the
 * alignment, and passes it to AnnotationRenderer.DrawLabel.
 */
namespace Shapes.Callouts
{
    using Annotations.Rendering;
    using EngineCore;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    internal class RoundedCalloutShape : ShapeBase
    {
        /// <summary>
        /// Works out the tip relative to rect.Location and lets the sign of each adjustment value
        /// choose the direction. It then appends arcs and pointer lines clockwise from the top-left
        /// corner, so each segment joins the one before it in a single open figure until
        /// CloseFigure.
        /// </summary>
        internal override GraphicsPath CreateOutline(RectangleF rect)
        {
            GraphicsPath path = new GraphicsPath();
            float tipX = 0f;
            float tipY = 0f;
            float adjustX = 0f;
            float adjustY = 0f;
            // Only indices 0 to 2 are used: the first base point, the tip, then the second base
            // point.
            PointF[] pts = new PointF[7];
            // The corner box side is 0.3 of the shorter side, so a 200 x 100 rect gives a 30 x 30
            // box and corners of radius 15. The box starts at the top-left and is moved to each
            // corner in turn.
            float cornerSize = 2f * Math.Min(rect.Width, rect.Height) * 0.15f;
            RectangleF arc = new RectangleF(rect.Location, new SizeF(cornerSize, cornerSize));
            // This checks only for a non-null object. An empty Values list still falls to the
            // default tip below.
            bool hasAdjustments = ShapeContext.AdjustmentValues != null;
            if (hasAdjustments && ShapeContext.AdjustmentValues.Values.Count > 0)
            {
                adjustX = Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]);
                // With a single value, the vertical adjustment falls back to the same default that
                // is used when no values exist.
                adjustY = ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) : 61957f;
                // Math.Abs keeps the tip at least half the width and half the height from the
                // origin. The signs survive only in adjustX and adjustY, which choose the
                // direction. Example: 30000 on a width of 200 gives tipX = 100 + 60 = 160.
                tipX = (rect.Width / 2f) + (rect.Width * Math.Abs((float) (Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f)));
                tipY = (rect.Height / 2f) + (rect.Height * Math.Abs((float) (adjustY / 100000f)));
            }
            else
            {
                // For a 200 x 100 rect, these defaults put the tip at (140.946, 111.957) from the
                // origin, below the body.
                adjustX = -20473f;
                adjustY = 61957f;
                tipX = (rect.Width / 2f) + (rect.Width * Math.Abs((float) -0.20473f));
                tipY = (rect.Height / 2f) + (rect.Height * Math.Abs((float) 0.61957f));
            }

            // A tip within both the width and the height draws a plain rounded rectangle with no
            // pointer. This needs adjustment values, and the default tipY of about 1.12 times the
            // height fails the test anyway.
            if (hasAdjustments && (tipX <= rect.Width) && (tipY <= rect.Height))
            {
                // GDI+ measures angles clockwise from the x-axis, so 180, 270, 0 and 90 trace the
                // top-left, top-right, bottom-right and bottom-left corners. Each move of arc
                // changes only one coordinate, so the order of these assignments matters.
                path.AddArc(arc, 180f, 90f);
                arc.X = rect.Right - cornerSize;
                path.AddArc(arc, 270f, 90f);
                arc.Y = rect.Bottom - cornerSize;
                path.AddArc(arc, 0f, 90f);
                arc.X = rect.Left;
                path.AddArc(arc, 90f, 90f);
                path.CloseFigure();
                return path;
            }

            // This is the angle between the vertical and the body's diagonal, in degrees, so 90 -
            // angle is the diagonal's angle from the horizontal. For 200 x 100, angle is about
            // 63.43, which gives sector limits of 26.57, 90, 153.43, 180, 206.57, 270 and 333.43.
            float angle = (float) ((Math.Atan((double) (rect.Width / rect.Height)) * 180.0) / 3.1415926535897931);
            // slope is the tip's angle measured from the rect origin. The sign pair then maps it
            // into a 0–360 direction: (+ or 0,+) gives slope, (-,+) gives 180 - slope, (-,- or 0)
            // gives 180 + slope, and any other pair gives 360 - slope.
            float slope = (float) ((Math.Atan((double) (tipY / tipX)) * 180.0) / 3.1415926535897931);
            // With the default tip on 200 x 100, slope = atan(111.957 / 140.946) ≈ 38.46. Because
            // adjustX < 0 and adjustY > 0, direction ≈ 180 - 38.46 = 141.54, which falls in the
            // (90, 153.43) sector.
            float direction = 0f;
            if ((adjustX >= 0f) && (adjustY > 0f))
            {
                direction = slope;
            }
            else if ((adjustX < 0f) && (adjustY > 0f))
            {
                direction = 180f - slope;
            }
            else if ((adjustX < 0f) && (adjustY <= 0f))
            {
                direction = 180f + slope;
            }
            else
            {
                direction = 360f - slope;
            }

            // Sectors are open intervals between the limits. Each branch places the pointer
            // between the two arcs that bound the edge facing the tip, with its base points in the
            // same clockwise order as that edge.
            if ((direction > 0f) && (direction < (90f - angle)))
            {
                // Right edge, lower part: the base runs from 0.58 to 0.83 of the height and is
                // added after the top-right arc, so the pointer is traced downward. The tip sits
                // at (tipX, tipY) from the origin.
                pts[0] = new PointF(rect.X + rect.Width, rect.Y + (rect.Height * 0.58f));
                pts[1] = new PointF(rect.X + tipX, rect.Y + tipY);
                pts[2] = new PointF(rect.X + rect.Width, rect.Y + (rect.Height * 0.83f));
                path.AddArc(arc, 180f, 90f);
                arc.X = rect.Right - cornerSize;
                path.AddArc(arc, 270f, 90f);
                path.AddLine(pts[0], pts[1]);
                path.AddLine(pts[1], pts[2]);
                arc.Y = rect.Bottom - cornerSize;
                path.AddArc(arc, 0f, 90f);
                arc.X = rect.Left;
                path.AddArc(arc, 90f, 90f);
            }
            else if ((direction > (90f - angle)) && (direction < 90f))
            {
                // Bottom edge, right part: the base runs from 0.83 to 0.58 of the width and is
                // added after the bottom-right arc, so the pointer runs right to left like the
                // bottom edge.
                pts[0] = new PointF(rect.X + (rect.Width * 0.83f), rect.Y + rect.Height);
                pts[1] = new PointF(rect.X + tipX, rect.Y + tipY);
                pts[2] = new PointF(rect.X + (rect.Width * 0.58f), rect.Y + rect.Height);
                path.AddArc(arc, 180f, 90f);
                arc.X = rect.Right - cornerSize;
                path.AddArc(arc, 270f, 90f);
                arc.Y = rect.Bottom - cornerSize;
                path.AddArc(arc, 0f, 90f);
                path.AddLine(pts[0], pts[1]);
                path.AddLine(pts[1], pts[2]);
                arc.X = rect.Left;
                path.AddArc(arc, 90f, 90f);
            }
            else if ((direction > 90f) && (direction < (90f + angle)))
            {
                // Bottom edge, left part, with the tip mirrored to the left. If tipX exceeds the
                // width, the body shifts right by the excess and the tip sits on rect.X. Otherwise
                // the tip x is Width - tipX. Default trace on 200 x 100: base (84, 100) to (34,
                // 100), tip (59.05, 111.96).
                if (tipX > rect.Width)
                {
                    // This is the tip's excess beyond the width. Every arc and base point in this
                    // branch moves right by it, while the tip stays at rect.X.
                    float offsetX = tipX - rect.Width;
                    pts[0] = new PointF(offsetX + (0.42f * rect.Width) + rect.X, rect.Height + rect.Y);
                    pts[1] = new PointF(rect.X, tipY + rect.Y);
                    pts[2] = new PointF(offsetX + (0.17f * rect.Width) + rect.X, rect.Height + rect.Y);
                    arc.X += offsetX;
                    path.AddArc(arc, 180f, 90f);
                    arc.X = (rect.Right - cornerSize) + offsetX;
                    path.AddArc(arc, 270f, 90f);
                    arc.Y = rect.Bottom - cornerSize;
                    path.AddArc(arc, 0f, 90f);
                    path.AddLine(pts[0], pts[1]);
                    path.AddLine(pts[1], pts[2]);
                    arc.X = rect.Left + offsetX;
                    path.AddArc(arc, 90f, 90f);
                }
                else
                {
                    // With no shift, the tip x is mirrored across the body: a tipX of 160 on a
                    // width of 200 puts the tip 40 from the left edge.
                    pts[0] = new PointF((0.42f * rect.Width) + rect.X, rect.Height + rect.Y);
                    pts[1] = new PointF((rect.X + rect.Width) - tipX, tipY + rect.Y);
                    pts[2] = new PointF((0.17f * rect.Width) + rect.X, rect.Height + rect.Y);
                    path.AddArc(arc, 180f, 90f);
                    arc.X = rect.Right - cornerSize;
                    path.AddArc(arc, 270f, 90f);
                    arc.Y = rect.Bottom - cornerSize;
                    path.AddArc(arc, 0f, 90f);
                    path.AddLine(pts[0], pts[1]);
                    path.AddLine(pts[1], pts[2]);
                    arc.X = rect.Left;
                    path.AddArc(arc, 90f, 90f);
                }
            }
            else if ((direction > (90f + angle)) && (direction < 180f))
            {
                // Left edge, lower part: the base runs from 0.83 to 0.58 of the height and is
                // added after the bottom-left arc, so it runs upward. The body moves across by
                // tipX - Width and the tip is drawn on rect.X.
                float offsetX = tipX - rect.Width;
                pts[0] = new PointF(offsetX + rect.X, (rect.Height * 0.83f) + rect.Y);
                pts[1] = new PointF(rect.X, tipY + rect.Y);
                pts[2] = new PointF(offsetX + rect.X, (rect.Height * 0.58f) + rect.Y);
                arc.X += offsetX;
                path.AddArc(arc, 180f, 90f);
                arc.X = (rect.Right - cornerSize) + offsetX;
                path.AddArc(arc, 270f, 90f);
                arc.Y = rect.Bottom - cornerSize;
                path.AddArc(arc, 0f, 90f);
                arc.X = rect.Left + offsetX;
                path.AddArc(arc, 90f, 90f);
                path.AddLine(pts[0], pts[1]);
                path.AddLine(pts[1], pts[2]);
            }
            else if ((direction > 180f) && (direction < (180f + (90f - angle))))
            {
                // Left edge, upper part, with the base from 0.42 to 0.17 of the height. A tip
                // lower than the height moves the body down as well as across and puts the tip at
                // the rect origin. Otherwise only the horizontal offset applies and the tip y is
                // mirrored to Height - tipY.
                if (tipY > rect.Height)
                {
                    float offsetX = tipX - rect.Width;
                    float offsetY = tipY - rect.Height;
                    pts[0] = new PointF(offsetX + rect.X, (rect.Height * 0.42f) + offsetY + rect.Y);
                    pts[1] = new PointF(rect.X, rect.Y);
                    pts[2] = new PointF(offsetX + rect.X, (rect.Height * 0.17f) + offsetY + rect.Y);
                    arc.X += offsetX;
                    arc.Y += offsetY;
                    path.AddArc(arc, 180f, 90f);
                    arc.X = (rect.Right - cornerSize) + offsetX;
                    path.AddArc(arc, 270f, 90f);
                    arc.Y = (rect.Bottom - cornerSize) + offsetY;
                    path.AddArc(arc, 0f, 90f);
                    arc.X = rect.Left + offsetX;
                    path.AddArc(arc, 90f, 90f);
                    path.AddLine(pts[0], pts[1]);
                    path.AddLine(pts[1], pts[2]);
                }
                else
                {
                    float offsetX = tipX - rect.Width;
                    pts[0] = new PointF(offsetX + rect.X, (rect.Height * 0.42f) + rect.Y);
                    pts[1] = new PointF(rect.X, (rect.Height - tipY) + rect.Y);
                    pts[2] = new PointF(offsetX + rect.X, (rect.Height * 0.17f) + rect.Y);
                    arc.X += offsetX;
                    path.AddArc(arc, 180f, 90f);
                    arc.X = (rect.Right - cornerSize) + offsetX;
                    path.AddArc(arc, 270f, 90f);
                    arc.Y = rect.Bottom - cornerSize;
                    path.AddArc(arc, 0f, 90f);
                    arc.X = rect.Left + offsetX;
                    path.AddArc(arc, 90f, 90f);
                    path.AddLine(pts[0], pts[1]);
                    path.AddLine(pts[1], pts[2]);
                }
            }
            else if ((direction > (180f + (90f - angle))) && (direction < 270f))
            {
                // Top edge, left part: the base runs from 0.17 to 0.42 of the width and is added
                // right after the top-left arc, so it runs left to right. If tipX exceeds the
                // width, the body shifts both ways and the tip sits at the origin.
                if (tipX > rect.Width)
                {
                    float offsetX = tipX - rect.Width;
                    float offsetY = tipY - rect.Height;
                    pts[0] = new PointF(offsetX + (0.17f * rect.Width) + rect.X, offsetY + rect.Y);
                    pts[1] = new PointF(rect.X, rect.Y);
                    pts[2] = new PointF(offsetX + (0.42f * rect.Width) + rect.X, offsetY + rect.Y);
                    arc.X += offsetX;
                    arc.Y += offsetY;
                    path.AddArc(arc, 180f, 90f);
                    path.AddLine(pts[0], pts[1]);
                    path.AddLine(pts[1], pts[2]);
                    arc.X = (rect.Right - cornerSize) + offsetX;
                    path.AddArc(arc, 270f, 90f);
                    arc.Y = (rect.Bottom - cornerSize) + offsetY;
                    path.AddArc(arc, 0f, 90f);
                    arc.X = rect.Left + offsetX;
                    path.AddArc(arc, 90f, 90f);
                }
                else
                {
                    // Here the body moves down only, and the tip x is mirrored to Width - tipX on
                    // the top edge.
                    float offsetY = tipY - rect.Height;
                    pts[0] = new PointF((rect.Width * 0.17f) + rect.X, offsetY + rect.Y);
                    pts[1] = new PointF((rect.X + rect.Width) - tipX, rect.Y);
                    pts[2] = new PointF((0.42f * rect.Width) + rect.X, offsetY + rect.Y);
                    arc.Y += offsetY;
                    path.AddArc(arc, 180f, 90f);
                    path.AddLine(pts[0], pts[1]);
                    path.AddLine(pts[1], pts[2]);
                    arc.X = rect.Right - cornerSize;
                    path.AddArc(arc, 270f, 90f);
                    arc.Y = (rect.Bottom - cornerSize) + offsetY;
                    path.AddArc(arc, 0f, 90f);
                    arc.X = rect.Left;
                    path.AddArc(arc, 90f, 90f);
                }
            }
            else if ((direction > 270f) && (direction < (270f + angle)))
            {
                // Top edge, right part: the base runs from 0.58 to 0.83 of the width. The body
                // moves down by tipY - Height and the tip is drawn on rect.Y at tipX.
                float offsetY = tipY - rect.Height;
                pts[0] = new PointF((0.58f * rect.Width) + rect.X, offsetY + rect.Y);
                pts[1] = new PointF(rect.X + tipX, rect.Y);
                pts[2] = new PointF((0.83f * rect.Width) + rect.X, offsetY + rect.Y);
                arc.Y += offsetY;
                path.AddArc(arc, 180f, 90f);
                path.AddLine(pts[0], pts[1]);
                path.AddLine(pts[1], pts[2]);
                arc.X = rect.Right - cornerSize;
                path.AddArc(arc, 270f, 90f);
                arc.Y = (rect.Bottom - cornerSize) + offsetY;
                path.AddArc(arc, 0f, 90f);
                arc.X = rect.Left;
                path.AddArc(arc, 90f, 90f);
            }
            else if ((direction > (270f + angle)) && (direction < 360f))
            {
                // Right edge, upper part: the base runs from 0.17 to 0.42 of the height and is
                // added after the top-right arc. A tip beyond the height moves the body down and
                // puts the tip on rect.Y. Otherwise the body stays put and the tip y is mirrored
                // to Height - tipY.
                if (tipY > rect.Height)
                {
                    float offsetY = tipY - rect.Height;
                    pts[0] = new PointF(rect.Width + rect.X, offsetY + (rect.Height * 0.17f) + rect.Y);
                    pts[1] = new PointF(rect.X + tipX, rect.Y);
                    pts[2] = new PointF(rect.Width + rect.X, (0.42f * rect.Height) + offsetY + rect.Y);
                    arc.Y += offsetY;
                    path.AddArc(arc, 180f, 90f);
                    arc.X = rect.Right - cornerSize;
                    path.AddArc(arc, 270f, 90f);
                    path.AddLine(pts[0], pts[1]);
                    path.AddLine(pts[1], pts[2]);
                    arc.Y = (rect.Bottom - cornerSize) + offsetY;
                    path.AddArc(arc, 0f, 90f);
                    arc.X = rect.Left;
                    path.AddArc(arc, 90f, 90f);
                }
                else
                {
                    pts[0] = new PointF(rect.Width + rect.X, (rect.Height * 0.17f) + rect.Y);
                    pts[1] = new PointF(rect.X + tipX, (rect.Y + rect.Height) - tipY);
                    pts[2] = new PointF(rect.Width + rect.X, (0.42f * rect.Height) + rect.Y);
                    path.AddArc(arc, 180f, 90f);
                    arc.X = rect.Right - cornerSize;
                    path.AddArc(arc, 270f, 90f);
                    path.AddLine(pts[0], pts[1]);
                    path.AddLine(pts[1], pts[2]);
                    arc.Y = rect.Bottom - cornerSize;
                    path.AddArc(arc, 0f, 90f);
                    arc.X = rect.Left;
                    path.AddArc(arc, 90f, 90f);
                }
            }
            // This closes the figure from the last bottom-left arc, or from the last pointer line
            // for left-edge pointers, back to the start of the top-left arc.
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Places the label for the same callout, using ShapeContext's size rather than a passed
        /// rectangle. The tip and sector sorting must match CreateOutline exactly. Any change to
        /// the tip formulas or the sector limits has to be made in both methods, or the text will
        /// drift away from the body.
        /// </summary>
        internal override void DrawShape()
        {
            float tipX = 0f;
            float tipY = 0f;
            float adjustX = 0f;
            float adjustY = 0f;
            // Uses the same tip and sign rules as CreateOutline, based on GetWidth and GetHeight.
            // A single value again defaults the vertical adjustment.
            if (ShapeContext.AdjustmentValues != null && ShapeContext.AdjustmentValues.Values.Count > 0)
            {
                adjustX = Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]);
                adjustY = ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) : 61957f;
                tipX = (ShapeContext.GetWidth() / 2f) + (ShapeContext.GetWidth() * Math.Abs((float) (Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f)));
                tipY = (ShapeContext.GetHeight() / 2f) + (ShapeContext.GetHeight() * Math.Abs((float) (adjustY / 100000f)));
            }
            else
            {
                adjustX = -20473f;
                adjustY = 61957f;
                tipX = (ShapeContext.GetWidth() / 2f) + (ShapeContext.GetWidth() * Math.Abs((float) -0.20473f));
                tipY = (ShapeContext.GetHeight() / 2f) + (ShapeContext.GetHeight() * Math.Abs((float) 0.61957f));
            }
            float angle = (float) ((Math.Atan((double) (ShapeContext.GetWidth() / ShapeContext.GetHeight())) * 180.0) / 3.1415926535897931);
            float slope = (float) ((Math.Atan((double) (tipY / tipX)) * 180.0) / 3.1415926535897931);
            float direction = 0f;
            if ((adjustX >= 0f) && (adjustY > 0f))
            {
                direction = slope;
            }
            else if ((adjustX < 0f) && (adjustY > 0f))
            {
                direction = 180f - slope;
            }
            else if ((adjustX < 0f) && (adjustY <= 0f))
            {
                direction = 180f + slope;
            }
            else
            {
                direction = 360f - slope;
            }

            // Sectors with no body shift, and a tip inside the body (drawn with no pointer), use
            // the unmodified text bounds. Shifted sectors keep the text size but move its origin
            // by the body offset.
            RectangleF textRect = new RectangleF();
            if (((ShapeContext.AdjustmentValues != null) && (tipX <= ShapeContext.GetWidth()) && (tipY <= ShapeContext.GetHeight())) || ((direction > 0f) && (direction < (90f - angle))))
            {
                textRect = ShapeContext.GetTextBounds();
            }
            else if ((direction > (90f - angle)) && (direction < 90f))
            {
                textRect = ShapeContext.GetTextBounds();
            }
            else if ((direction > 90f) && (direction < (90f + angle)))
            {
                if (tipX > ShapeContext.GetWidth())
                {
                    // Matches the rightward body shift in the outline's bottom-left sector. The
                    // text keeps its own width and height, and only its left edge moves by tipX -
                    // Width.
                    float offsetX = tipX - ShapeContext.GetWidth();
                    textRect = new RectangleF(ShapeContext.GetLeft() + offsetX, ShapeContext.GetTop(), ShapeContext.GetTextBounds().Width, ShapeContext.GetTextBounds().Height);
                }
                else
                {
                    textRect = ShapeContext.GetTextBounds();
                }
            }
            else if ((direction > (90f + angle)) && (direction < 180f))
            {
                float offsetX = tipX - ShapeContext.GetWidth();
                textRect = new RectangleF(ShapeContext.GetLeft() + offsetX, ShapeContext.GetTop(), ShapeContext.GetTextBounds().Width, ShapeContext.GetTextBounds().Height);
            }
            else if ((direction > 180f) && (direction < (180f + (90f - angle))))
            {
                if (tipY > ShapeContext.GetHeight())
                {
                    // Both offsets apply here because the outline moves the body right and down
                    // when the tip is lower than the height.
                    float offsetX = tipX - ShapeContext.GetWidth();
                    float offsetY = tipY - ShapeContext.GetHeight();
                    textRect = new RectangleF(ShapeContext.GetLeft() + offsetX, ShapeContext.GetTop() + offsetY, ShapeContext.GetTextBounds().Width, ShapeContext.GetTextBounds().Height);
                }
                else
                {
                    float offsetX = tipX - ShapeContext.GetWidth();
                    textRect = new RectangleF(ShapeContext.GetLeft() + offsetX, ShapeContext.GetTop(), ShapeContext.GetTextBounds().Width, ShapeContext.GetTextBounds().Height);
                }
            }
            else if ((direction > (180f + (90f - angle))) && (direction < 270f))
            {
                if (tipX > ShapeContext.GetWidth())
                {
                    float offsetX = tipX - ShapeContext.GetWidth();
                    float offsetY = tipY - ShapeContext.GetHeight();
                    textRect = new RectangleF(ShapeContext.GetLeft() + offsetX, ShapeContext.GetTop() + offsetY, ShapeContext.GetTextBounds().Width, ShapeContext.GetTextBounds().Height);
                }
                else
                {
                    // Only the vertical offset applies, matching the outline branch where tipX
                    // fits within the width.
                    float offsetY = tipY - ShapeContext.GetHeight();
                    textRect = new RectangleF(ShapeContext.GetLeft(), ShapeContext.GetTop() + offsetY, ShapeContext.GetTextBounds().Width, ShapeContext.GetTextBounds().Height);
                }
            }
            else if ((direction > 270f) && (direction < (270f + angle)))
            {
                float offsetY = tipY - ShapeContext.GetHeight();
                textRect = new RectangleF(ShapeContext.GetLeft(), ShapeContext.GetTop() + offsetY, ShapeContext.GetTextBounds().Width, ShapeContext.GetTextBounds().Height);
            }
            else if ((direction > (270f + angle)) && (direction < 360f))
            {
                if (tipY > ShapeContext.GetHeight())
                {
                    float offsetY = tipY - ShapeContext.GetHeight();
                    textRect = new RectangleF(ShapeContext.GetLeft(), ShapeContext.GetTop() + offsetY, ShapeContext.GetTextBounds().Width, ShapeContext.GetTextBounds().Height);
                }
                else
                {
                    // In this case the outline keeps the body in place, so the text bounds are
                    // used unchanged.
                    textRect = ShapeContext.GetTextBounds();
                }
            }

            // RectangleF is a struct, so the inflation and indent below change only this copy,
            // which is passed to DrawLabel.
            RectangleF rectangle = textRect;
            if (!ShapeContext.GetBorder().IsNone())
            {
                // Moves each edge in by half the border thickness. A 4-unit border moves each side
                // in by 2, so the width and height drop by 4.
                rectangle.Inflate(-(ShapeContext.GetBorder().GetThickness() / 2f), -(ShapeContext.GetBorder().GetThickness() / 2f));
            }
            // The indent is whatever GetFontQuarterSize returns for the current font, and it is
            // applied on one side only, depending on the alignment.
            float indent = AnnotationRenderer.GetFontQuarterSize(ShapeContext.GetFont());
            // Left and Justify move the start right without narrowing the rectangle. Right and
            // Distributed narrow the width so the text ends short of the right side. Any other
            // alignment keeps the rectangle as it is.
            if ((ShapeContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.Left) || (ShapeContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.Justify))
            {
                rectangle.X += indent;
            }
            else if ((ShapeContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.Right) || (ShapeContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.Distributed))
            {
                rectangle.Width -= indent;
            }
            // The adjusted rectangle is the only way the sector work reaches the label; both
            // alignment values are passed through unchanged.
            AnnotationRenderer.DrawLabel(GraphicsCanvas, ShapeContext, rectangle, ShapeContext.GetText(), ShapeContext.GetTextFormat(), ShapeContext.GetFont(), ShapeContext.GetTextColor(), ShapeContext.GetHorizontalAlignment(), ShapeContext.GetVerticalAlignment());
        }
    }
}
