using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace NotEqualSigns
{
    /// <summary>
    /// Builds a closed outline of two horizontal bars joined by slanted strokes, sized to rect and
    /// offset by this.Left and this.Top.
    /// </summary>
    internal class NotEqualSignShape : EngineCore.ShapeBase
    {
        internal NotEqualSignShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : base(context, left, top, style)
        {
        }

        internal override GraphicsPath CreateShapePath(RectangleF rect)
        {
            GraphicsPath graphicsPath;
            float thickness;
            float angleDegrees;
            float gap;
            float angle;
            float leftX;
            float rightX;
            float topY;
            float bottomY;
            float headOffsetY;
            float headOffsetX;
            float headLength;
            float topSlant;
            float topRise;
            float bottomRise;
            float bottomSlant;
            float margin;
            float edge1;
            float edge2;
            float edge3;
            float edge4;
            float edge5;
            float edge6;
            float edge7;
            float edge8;
            float edge9;
            graphicsPath = new GraphicsPath();
            thickness = 0f;
            angleDegrees = 0f;
            gap = 0f;
            // Adjustment values are read in fixed units: thickness and gap per 100000 of
            // GetHeight(), the angle per 60000 of a degree. With no values the defaults apply.
            if (ShapeContext.AdjustmentValues != null)
            {
                // A list too short to hold [1] or [2] takes the defaults for the values it lacks.
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    thickness = ShapeContext.GetHeight() * (float)Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f;
                    angleDegrees = ShapeContext.AdjustmentValues.Values.Count > 1 ? (float)Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 60000f : 110f;
                    gap = ShapeContext.AdjustmentValues.Values.Count > 2 ? ShapeContext.GetHeight() * (float)Convert.ToSingle(ShapeContext.AdjustmentValues.Values[2]) / 100000f : ShapeContext.GetHeight() * 11759f / 100000f;
                }
                else
                {
                    // Defaults: thickness is 23.52% and gap 11.759% of GetHeight(), and the angle
                    // is 110 degrees.
                    thickness = ShapeContext.GetHeight() * 23520f / 100000f;
                    angleDegrees = 110f;
                    gap = ShapeContext.GetHeight() * 11759f / 100000f;
                }
            }
            else
            {
                thickness = ShapeContext.GetHeight() * 23520f / 100000f;
                angleDegrees = 110f;
                gap = ShapeContext.GetHeight() * 11759f / 100000f;
            }
            // Angles of 90 or more are folded to their supplement, so the working angle stays
            // below 90 degrees. For example, 110 becomes 70. At exactly 90, Tan is huge and the
            // slants shrink toward zero.
            angle = 0f;
            if (angleDegrees < 90f)
            {
                angle = (float)Angles.AngleMath.DegreesToRadians((double)angleDegrees);
            }
            else
            {
                angle = (float)Angles.AngleMath.DegreesToRadians((double)(180f - angleDegrees));
            }
            leftX = 0.135f * rect.Width;
            rightX = rect.Width - leftX;
            // Centres the two bars and the gap vertically. For example, height 100, thickness 20
            // and gap 10 give topY = (100 - 40 - 10) / 2 = 25 and bottomY = 75.
            topY = (rect.Height - thickness * 2f - gap) / 2f;
            bottomY = rect.Height - topY;
            headOffsetY = 0f;
            headOffsetX = 0f;
            headLength = thickness;
            // headOffsetY and headOffsetX are the vertical and horizontal parts of a stroke
            // thickness laid at the slant angle.
            headOffsetY = (float)(headLength * Math.Cos((double)angle));
            headOffsetX = (float)(headLength * Math.Sin((double)angle));
            topSlant = 0f;
            topRise = 0f;
            topRise = topY - headOffsetY;
            // Horizontal run of the slanted stroke over the height topRise, using rise /
            // tan(angle).
            topSlant = (float)(topRise / Math.Tan((double)angle));
            bottomRise = 0f;
            bottomSlant = 0f;
            bottomRise = rect.Height - topY;
            bottomSlant = (float)(bottomRise / Math.Tan((double)angle));
            // Centres the slanted strokes horizontally by splitting the leftover width equally on
            // both sides.
            margin = (rect.Width - headOffsetX - bottomSlant) / 2f;
            edge1 = 0f;
            edge2 = 0f;
            edge3 = 0f;
            edge4 = 0f;
            edge5 = 0f;
            edge6 = 0f;
            edge7 = 0f;
            edge8 = 0f;
            edge9 = 0f;
            // The edge formulas differ with the slant direction. Below 90 degrees the strokes lean
            // one way, otherwise the other, so each branch sets only the edges its points use.
            if (angleDegrees < 90f)
            {
                edge1 = rect.Width - margin - (thickness * 2f + gap + topRise) / (float)Math.Tan((double)angle);
                edge2 = rect.Width - margin - (topRise + thickness + gap) / (float)Math.Tan((double)angle);
                edge3 = rect.Width - margin - (topRise + thickness) / (float)Math.Tan((double)angle);
                edge4 = rect.Width - margin - topRise / (float)Math.Tan((double)angle);
                edge5 = rect.Width - margin;
                // edge9 and edge6 have equal values here, and only edge9 is used in this branch.
                edge9 = (topRise + 2f * thickness + gap) / (float)Math.Tan((double)angle) + margin;
                edge6 = (topRise + thickness * 2f + gap) / (float)Math.Tan((double)angle) + margin;
                edge7 = (topRise + thickness + gap) / (float)Math.Tan((double)angle) + margin;
                edge8 = (topRise + thickness) / (float)Math.Tan((double)angle) + margin;
            }
            else
            {
                edge1 = rect.Width - margin - topSlant;
                edge2 = rect.Width - margin - (topRise + thickness) / (float)Math.Tan((double)angle);
                edge3 = rect.Width - margin - (topRise + thickness + gap) / (float)Math.Tan((double)angle);
                edge4 = rect.Width - margin - (topRise + thickness * 2f + gap) / (float)Math.Tan((double)angle);
                edge5 = rect.Width - margin - (topRise + thickness * 2f + gap + topY) / (float)Math.Tan((double)angle);
                edge6 = (topRise + thickness * 2f + gap) / (float)Math.Tan((double)angle) + margin;
                edge7 = (topRise + thickness) / (float)Math.Tan((double)angle) + margin;
                edge8 = (topRise + thickness + gap) / (float)Math.Tan((double)angle) + margin;
            }
            PointF[] points = new PointF[20];
            // A zero or negative thickness yields an empty path rather than a degenerate figure.
            if (!(thickness <= 0f))
            {
                if (angleDegrees < 90f)
                {
                    // Twenty vertices are traced clockwise: top bar, upper slant head, right ends
                    // of both bars, lower slant, then back along the left ends.
                    points[0] = new PointF(this.Left + leftX, this.Top + topY);
                    points[1] = new PointF(this.Left + margin + topSlant, this.Top + topY);
                    points[2] = new PointF(this.Left + margin, this.Top + headOffsetY);
                    points[3] = new PointF(this.Left + margin + headOffsetX, this.Top);
                    points[4] = new PointF(this.Left + edge1 + topSlant, this.Top + topY);
                    points[5] = new PointF(this.Left + rightX, this.Top + topY);
                    points[6] = new PointF(this.Left + rightX, this.Top + topY + thickness);
                    points[7] = new PointF(this.Left + edge2 + topSlant, this.Top + topY + thickness);
                    points[8] = new PointF(this.Left + edge3 + topSlant, this.Top + topY + thickness + gap);
                    points[9] = new PointF(this.Left + rightX, this.Top + topY + thickness + gap);
                    points[10] = new PointF(this.Left + rightX, this.Top + topY + 2f * thickness + gap);
                    points[11] = new PointF(this.Left + edge4 + topSlant, this.Top + topY + 2f * thickness + gap);
                    points[12] = new PointF(this.Left + edge5 + topSlant, this.Top + rect.Height - headOffsetY);
                    points[13] = new PointF(this.Left + rect.Width - margin - headOffsetX + topSlant, this.Top + rect.Height);
                    points[14] = new PointF(this.Left + edge9, this.Top + bottomY);
                    points[15] = new PointF(this.Left + leftX, this.Top + bottomY);
                    points[16] = new PointF(this.Left + leftX, this.Top + topY + thickness + gap);
                    points[17] = new PointF(this.Left + edge7, this.Top + topY + thickness + gap);
                    points[18] = new PointF(this.Left + edge8, this.Top + topY + thickness);
                    points[19] = new PointF(this.Left + leftX, this.Top + topY + thickness);
                }
                else
                {
                    points[0] = new PointF(this.Left + leftX, this.Top + topY);
                    points[1] = new PointF(this.Left + edge6 - topSlant, this.Top + topY);
                    points[2] = new PointF(this.Left + margin + bottomSlant, this.Top);
                    points[3] = new PointF(this.Left + margin + bottomSlant + headOffsetX, this.Top + headOffsetY);
                    points[4] = new PointF(this.Left + edge1, this.Top + topY);
                    points[5] = new PointF(this.Left + rightX, this.Top + topY);
                    points[6] = new PointF(this.Left + rightX, this.Top + topY + thickness);
                    points[7] = new PointF(this.Left + edge2, this.Top + topY + thickness);
                    points[8] = new PointF(this.Left + edge3, this.Top + topY + thickness + gap);
                    points[9] = new PointF(this.Left + rightX, this.Top + topY + thickness + gap);
                    points[10] = new PointF(this.Left + rightX, this.Top + topY + 2f * thickness + gap);
                    points[11] = new PointF(this.Left + edge4, this.Top + topY + 2f * thickness + gap);
                    points[12] = new PointF(this.Left + edge5, this.Top + rect.Height);
                    points[13] = new PointF(this.Left + margin - topSlant, this.Top + rect.Height - headOffsetY);
                    points[14] = new PointF(this.Left + margin, this.Top + bottomY);
                    points[15] = new PointF(this.Left + leftX, this.Top + bottomY);
                    points[16] = new PointF(this.Left + leftX, this.Top + topY + thickness + gap);
                    points[17] = new PointF(this.Left + edge7 - topSlant, this.Top + topY + thickness + gap);
                    points[18] = new PointF(this.Left + edge8 - topSlant, this.Top + topY + thickness);
                    points[19] = new PointF(this.Left + leftX, this.Top + topY + thickness);
                }
                // No segment is added from points[14] to points[15]. Because AddLine connects
                // consecutive segments in one figure, GDI+ still joins them.
                graphicsPath.AddLine(points[0], points[1]);
                graphicsPath.AddLine(points[1], points[2]);
                graphicsPath.AddLine(points[2], points[3]);
                graphicsPath.AddLine(points[3], points[4]);
                graphicsPath.AddLine(points[4], points[5]);
                graphicsPath.AddLine(points[5], points[6]);
                graphicsPath.AddLine(points[6], points[7]);
                graphicsPath.AddLine(points[7], points[8]);
                graphicsPath.AddLine(points[8], points[9]);
                graphicsPath.AddLine(points[9], points[10]);
                graphicsPath.AddLine(points[10], points[11]);
                graphicsPath.AddLine(points[11], points[12]);
                graphicsPath.AddLine(points[12], points[13]);
                graphicsPath.AddLine(points[13], points[14]);
                graphicsPath.AddLine(points[15], points[16]);
                graphicsPath.AddLine(points[16], points[17]);
                graphicsPath.AddLine(points[17], points[18]);
                graphicsPath.AddLine(points[18], points[19]);
                graphicsPath.AddLine(points[19], points[0]);
                // Closing the figure joins points[0] back to the start so the outline fills as one
                // region.
                graphicsPath.CloseFigure();
            }
            return graphicsPath;
        }
    }
}
