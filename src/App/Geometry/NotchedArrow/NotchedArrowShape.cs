/*
 * Paints, rather than returns, a right-pointing arrow with two thin bars in front of its shaft.
 * Everything is sized from ShapeContext's width and height and placed at Left and Top. Adjustment
 * value 0 sets the shaft thickness and value 1 the head length, each as a share of the shorter
 * side in units of 100000. The bars and the arrow polygon share one brush and one pen, and the
 * style text is drawn after them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;
using EngineCore;
using Styling4;
using Annotations.Rendering;

namespace App.Geometry.NotchedArrow
{
    class NotchedArrowShape : ShapeBase
    {
        internal NotchedArrowShape(RenderContext picture, Single currentX, Single currentY, ShapeStyle pictureBox)
            : base(picture, currentX, currentY, pictureBox)
        {
        }

        internal override void PaintShape()
        {
            Single selectMinX = Left;
            Single selectMinY = Top;
            Single selectWidth = ShapeContext.GetWidth();
            Single selectHeight = ShapeContext.GetHeight();
            Single space = 0;
            Single angle = 0;
            // wh scales both adjustments, so a 200 x 100 box with the defaults gets a shaft 50
            // thick and a head 50 long.
            Single wh = (Single)Math.Min(selectWidth, selectHeight);
            RectangleF RF_pic = new RectangleF(selectMinX, selectMinY, selectWidth, selectHeight);
            GraphicsPath RWP_pic = new GraphicsPath();
            RWP_pic.AddRectangle(RF_pic);

            // The brush is laid out over the whole bounding rectangle, not over the arrow outline,
            // so both bars and the arrow are filled from that one layout.
            Brush brush = AnnotationRenderer.CreatePathBrush(ShapeContext.GetFillStyle(), RWP_pic);
            Pen pen = AnnotationRenderer.CreatePen(ShapeContext.GetLineFormat());

            if (ShapeContext.AdjustmentValues != null)
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    // Index 1 is read only when present; a list holding a single value keeps the
                    // default head length.
                    space = wh * (Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000);
                    angle = ShapeContext.AdjustmentValues.Values.Count > 1
                        ? wh * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000
                        : wh * 0.5F;
                }
                else
                {
                    space = wh * 0.5F;
                    angle = wh * 0.5F;
                }
            else
            {
                space = wh * 0.5F;
                angle = wh * 0.5F;
            }

            // dividebar is the x offset of the head's base; for width 200 and head length 50 it is
            // 150.
            Single dividebar = selectWidth - angle;

            // bornFirst centres the shaft vertically, (100 - 50) / 2 = 25 in the example, and
            // height works back to the shaft thickness, 50.
            Single bornFirst = (selectHeight - space) / 2;
            Single height = selectHeight - 2 * bornFirst;

            // length equals wh, and the bar and shaft offsets below are fixed fractions of it. For
            // length 100 the first bar is 3.333 wide at x 0, the second is 6.065 wide starting at
            // 6.444, and the shaft starts at 15.777.
            Single length = 0;
            if (selectWidth <= selectHeight)
                length = selectWidth;
            else
                length = selectHeight;

            Single mark1_Width = 0.03333F * length;
            Single mark1_Height = height;

            Single mark2_Width = 0.06065F * length;
            Single mark2_Height = height;

            Single mark1_X = selectMinX;
            Single mark1_Y = selectMinY + bornFirst;

            Single mark2_X = selectMinX + 0.06444F * length;
            Single mark2_Y = selectMinY + bornFirst;


            // Both bars share the shaft's top and thickness.
            RectangleF RF_mark1 = new RectangleF(mark1_X, mark1_Y, mark1_Width, mark1_Height);
            RectangleF RF_mark2 = new RectangleF(mark2_X, mark2_Y, mark2_Width, mark2_Height);

            // Vertex order: shaft top-left, head base on the shaft's top, head top corner, apex at
            // the right edge's midpoint, then back along the lower side. AddPolygon closes the
            // figure.
            PointF[] points = new PointF[7];
            GraphicsPath rwp_pic = new GraphicsPath();

            points[0] = new PointF(selectMinX + 0.15777F * length, selectMinY + bornFirst);
            points[1] = new PointF(selectMinX + dividebar, selectMinY + bornFirst);
            points[2] = new PointF(selectMinX + dividebar, selectMinY);
            points[3] = new PointF(selectMinX + selectWidth, selectMinY + selectHeight / 2);
            points[4] = new PointF(selectMinX + dividebar, selectMinY + selectHeight);
            points[5] = new PointF(selectMinX + dividebar, selectMinY + selectHeight - bornFirst);
            points[6] = new PointF(selectMinX + 0.15777F * length, selectMinY + selectHeight - bornFirst);
            rwp_pic.AddPolygon(points);


            // Fill runs before stroke so the outline is not painted over; each step is skipped
            // when its style reports it hidden.
            if (!ShapeContext.GetFillStyle().Hidden)
            {
                GraphicsCanvas.FillRectangle(brush, RF_mark1);
                GraphicsCanvas.FillRectangle(brush, RF_mark2);
                GraphicsCanvas.FillPath(brush, rwp_pic);
            }
            if (!ShapeContext.GetLineFormat().HasNoLine())
            {
                // These outlines repeat the coordinates of RF_mark1 and RF_mark2 rather than
                // reusing the rectangles, so a change to a bar's geometry must be made in both
                // places.
                GraphicsCanvas.DrawRectangle(pen, selectMinX, selectMinY + bornFirst, mark1_Width, mark1_Height);
                GraphicsCanvas.DrawRectangle(pen, selectMinX + 0.06444F * length, selectMinY + bornFirst, mark2_Width, mark2_Height);
                GraphicsCanvas.DrawPath(pen, rwp_pic);
            }
            // Text comes last so it sits above the fill and the outline.
            base.DrawStyleText();
        }
    }

}
