/*
 * Builds the outline of a vertical arrow, made of a rectangular shaft and a triangular head. Its
 * size comes from rect's width and height, but its position comes from the base class's Left and
 * Top rather than rect.X and rect.Y. Adjustment value 0 sets the shaft width as a share of the
 * width, and value 1 sets the head height as a share of the shorter side, both in units of 100000.
 * PresetType 1 and 4 point the head up, and 2 and 3 point it down. Two degenerate adjustment
 * combinations return an open or triangular path before the preset is consulted.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;
using EngineCore;
using Styling4;

namespace App.Geometry.Folded
{
    class FoldedBandShape : ShapeBase
    {
        internal FoldedBandShape(RenderContext picture, Single currentX, Single currentY, ShapeStyle pictureBox)
            : base(picture, currentX, currentY, pictureBox)
        {
        }

        /// <summary>
        /// A new GraphicsPath is created on every call and handed to the caller, so disposing of it
        /// falls to the caller.
        /// </summary>
        internal override GraphicsPath BuildShapePath(RectangleF rect)//绘制这个图形
        {
            Single num = 1;
            Single num2 = 1;

            // Seven vertices: the head's two base corners and apex, plus four shaft corners. The
            // early-return branches use only the first three or four.
            PointF[] points = new PointF[7];
            GraphicsPath rwp_pic = new GraphicsPath();
            Single prElsp = 0;

            if (ShapeContext.AdjustmentValues != null)
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    // num is the shaft width; with adj0 = 50000 on a rect 100 wide it is 50.
                    num = rect.Width * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000;
                    // prElsp makes the head height, rect.Height - num2 = rect.Height * adj1 /
                    // 100000 / prElsp, track the shorter side. For 100 x 200 with adj1 = 50000,
                    // prElsp = 2 and num2 = 150, so the head is 50 tall. For 200 x 100, prElsp = 1
                    // and the head is again 50 tall.
                    if (rect.Height > rect.Width)
                        prElsp = rect.Height / rect.Width;
                    else
                        prElsp = 1;
                    // A list holding only value 0 falls back to 50000 for the head.
                    num2 = rect.Height * (1 - (ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) : 50000F) / 100000 / prElsp);
                }
                else
                {
                    // An empty list takes the same 50000 defaults as the null case below.
                    num = rect.Width * 0.5F;

                    if (rect.Height > rect.Width)
                        prElsp = rect.Height / rect.Width;
                    else
                        prElsp = 1;
                    num2 = rect.Height * (1 - 50000F / 100000 / prElsp);
                }
            else
            {
                num = rect.Width * 0.5F;

                if (rect.Height > rect.Width)
                    prElsp = rect.Height / rect.Width;
                else
                    prElsp = 1;
                num2 = rect.Height * (1 - 50000F / 100000 / prElsp);
            }

            // Zero shaft width and zero head height give three open segments: the top edge, plus a
            // vertical from its midpoint down to the bottom. The method returns without closing a
            // figure.
            if (num <= 0 && num2 == rect.Height)
            {
                points[0] = new PointF(Left, Top);
                points[1] = new PointF(Left + rect.Width / 2, Top);
                points[2] = new PointF(Left + rect.Width, Top);
                points[3] = new PointF(Left + rect.Width / 2, rect.Height + Top);

                rwp_pic.AddLine(points[0], points[1]);
                rwp_pic.AddLine(points[1], points[2]);
                rwp_pic.AddLine(points[1], points[3]);

                return rwp_pic;
            }
            // Zero shaft width with the head covering the full height (num2 at or below zero)
            // gives a triangle with its apex at top centre, built from three segments, whatever
            // the PresetType.
            if (num <= 0 && num2 <= 0)
            {
                points[0] = new PointF(Left + rect.Width / 2, Top);
                points[1] = new PointF(Left + rect.Width, rect.Height + Top);
                points[2] = new PointF(Left, rect.Height + Top);

                rwp_pic.AddLine(points[0], points[1]);
                rwp_pic.AddLine(points[1], points[2]);
                rwp_pic.AddLine(points[2], points[0]);

                return rwp_pic;
            }

            // The shaft is centred, with its left edge at (rect.Width - num) / 2, so for width 100
            // and num 50 it spans 25 to 75 from Left. A PresetType outside 1 to 4 matches no case,
            // and the points keep their default (0, 0) values.
            switch (ShapeContext.PresetType)
            {
                // Head on top: left base corner, apex, right base corner, then down the shaft's
                // right side, across its bottom and back up its left side. rect.Height - num2 +
                // Top is the y of the head base.
                case 1:
                    points[0] = new PointF(Left, rect.Height - num2 + Top);
                    points[1] = new PointF(rect.Width / 2 + Left, Top);
                    points[2] = new PointF(rect.Width + Left, rect.Height - num2 + Top);
                    points[3] = new PointF((rect.Width - num) / 2 + num + Left, rect.Height - num2 + Top);
                    points[4] = new PointF((rect.Width - num) / 2 + num + Left, rect.Height + Top);
                    points[5] = new PointF((rect.Width - num) / 2 + Left, rect.Height + Top);
                    points[6] = new PointF((rect.Width - num) / 2 + Left, rect.Height - num2 + Top);
                    break;
                // Head at the bottom: the shaft runs from Top down to num2, then come the right
                // base corner, the apex at bottom centre and the left base corner.
                case 2:
                    points[0] = new PointF(Left + (rect.Width - num) / 2, Top);
                    points[1] = new PointF(Left + (rect.Width - num) / 2 + num, Top);
                    points[2] = new PointF(Left + (rect.Width - num) / 2 + num, num2 + Top);
                    points[3] = new PointF(Left + rect.Width, num2 + Top);
                    points[4] = new PointF(Left + rect.Width / 2, rect.Height + Top);
                    points[5] = new PointF(Left, num2 + Top);
                    points[6] = new PointF(Left + (rect.Width - num) / 2, num2 + Top);
                    break;
                // Same vertices as case 2.
                case 3:
                    points[0] = new PointF(Left + (rect.Width - num) / 2, Top);
                    points[1] = new PointF(Left + (rect.Width - num) / 2 + num, Top);
                    points[2] = new PointF(Left + (rect.Width - num) / 2 + num, num2 + Top);
                    points[3] = new PointF(Left + rect.Width, num2 + Top);
                    points[4] = new PointF(Left + rect.Width / 2, rect.Height + Top);
                    points[5] = new PointF(Left, num2 + Top);
                    points[6] = new PointF(Left + (rect.Width - num) / 2, num2 + Top);
                    break;
                // Same vertices as case 1.
                case 4:
                    points[0] = new PointF(Left, rect.Height - num2 + Top);
                    points[1] = new PointF(Left + rect.Width / 2, Top);
                    points[2] = new PointF(Left + rect.Width, rect.Height - num2 + Top);
                    points[3] = new PointF(Left + (rect.Width - num) / 2 + num, rect.Height - num2 + Top);
                    points[4] = new PointF(Left + (rect.Width - num) / 2 + num, rect.Height + Top);
                    points[5] = new PointF(Left + (rect.Width - num) / 2, rect.Height + Top);
                    points[6] = new PointF(Left + (rect.Width - num) / 2, rect.Height - num2 + Top);
                    break;
            }

            // The vertices are joined in array order and back to points[0]; the order set in each
            // case is what keeps the edges from crossing.
            rwp_pic.AddLine(points[0], points[1]);
            rwp_pic.AddLine(points[1], points[2]);
            rwp_pic.AddLine(points[2], points[3]);
            rwp_pic.AddLine(points[3], points[4]);
            rwp_pic.AddLine(points[4], points[5]);
            rwp_pic.AddLine(points[5], points[6]);
            rwp_pic.AddLine(points[6], points[0]);
            rwp_pic.CloseFigure();
            rwp_pic.CloseFigure();
            return rwp_pic;
        }

    }
}
