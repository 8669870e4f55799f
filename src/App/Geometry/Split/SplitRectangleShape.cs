/*
 * Builds the outline of a horizontal arrow from rect, including its X and Y. The shaft has
 * thickness r and is centred vertically, and the triangular head has its base at x = r1 when
 * pointing right, or at x = rect.Width - r1 when pointing left. Adjustment value 0 gives r as a
 * share of the height, and value 1 gives the head length as a share of the shorter side, both in
 * units of 100000. PresetType 1 and 2 point right, and 3 and 4 point left. Two degenerate
 * combinations return before the preset is read.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;
using EngineCore;
using Styling4;

namespace App.Geometry.Split
{
    class SplitRectangleShape : ShapeBase
    {
        internal SplitRectangleShape(RenderContext picture, Single currentX, Single currentY, ShapeStyle pictureBox)
            : base(picture, currentX, currentY, pictureBox)
        {
        }

        internal override GraphicsPath BuildShapePath(RectangleF rect)//绘制这个图形
        {
            System.Drawing.PointF[] ps = null;
            GraphicsPath gp = null;
            Single r;
            Single r1;

            r = 1;
            r1 = 1;
            ps = new PointF[7];
            gp = new GraphicsPath();
            // prElsp starts as width over height and is reset to 1 for tall rects. For positive
            // sizes this makes the head length, rect.Width - r1, equal to the shorter side times
            // adj1 / 100000: for 200 x 100 with adj1 = 50000, prElsp = 2 and r1 = 150, so the head
            // is 50 long. A zero height makes prElsp infinite, which gives r1 = rect.Width and r =
            // 0 and lands in the first early return.
            Single prElsp = rect.Width / rect.Height;

            if (ShapeContext.AdjustmentValues != null)
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    // r is the shaft thickness; adj0 = 50000 on a rect 100 high gives 50.
                    r = rect.Height * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / (Single)100000;
                    if (rect.Width < rect.Height)
                        prElsp = 1;
                    // A missing index 1 falls back to 50000.
                    r1 = rect.Width * (1 - (ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) : 50000F) / (Single)100000 / prElsp);
                }
                else
                {
                    // An empty list uses the same defaults as a null one.
                    r = rect.Height * 0.5F;
                    if (rect.Width < rect.Height)
                        prElsp = 1;
                    r1 = rect.Width * (1 - 50000 / (Single)100000 / prElsp);
                }
            else
            {
                r = rect.Height * 0.5F;
                if (rect.Width < rect.Height)
                    prElsp = 1;
                r1 = rect.Width * (1 - 50000 / (Single)100000 / prElsp);
            }

            // Zero thickness with zero head length gives open segments: a horizontal through the
            // middle, plus the right edge split at its midpoint. No figure is closed.
            if (r <= 0 && r1 == rect.Width)
            {
                ps[0] = new PointF(rect.X, rect.Height / 2 + rect.Y);
                ps[1] = new PointF(rect.Width + rect.X, rect.Y);
                ps[2] = new PointF(rect.Width + rect.X, rect.Height / 2 + rect.Y);
                ps[3] = new PointF(rect.Width + rect.X, rect.Height + rect.Y);
                gp.AddLine(ps[0], ps[2]);
                gp.AddLine(ps[1], ps[2]);
                gp.AddLine(ps[2], ps[3]);
                return gp;
            }
            // Zero thickness with the head spanning the full width gives a right-pointing
            // triangle, regardless of PresetType.
            if (r <= 0 && r1 <= 0)
            {
                ps[0] = new PointF(rect.X, rect.Y);
                ps[1] = new PointF(rect.Width + rect.X, rect.Height / 2 + rect.Y);
                ps[2] = new PointF(rect.X, rect.Height + rect.Y);
                gp.AddLine(ps[0], ps[1]);
                gp.AddLine(ps[1], ps[2]);
                gp.AddLine(ps[2], ps[0]);
                return gp;
            }

            // A PresetType outside 1 to 4 matches no case, and every vertex stays at (0, 0).
            switch (ShapeContext.PresetType)
            {
                // Right-pointing: the shaft's top runs from the left edge to r1, then come the
                // head's top corner and the apex at the right edge's middle, mirrored below. For
                // 200 x 100 with r = 50 and r1 = 150, the shaft spans y 25 to 75 and x 0 to 150.
                case 1:
                    ps[0] = new PointF(rect.X, (rect.Height - r) / 2 + rect.Y);
                    ps[1] = new PointF(r1 + rect.X, (rect.Height - r) / 2 + rect.Y);
                    ps[2] = new PointF(r1 + rect.X, rect.Y);
                    ps[3] = new PointF(rect.Width + rect.X, rect.Height / 2 + rect.Y);
                    ps[4] = new PointF(r1 + rect.X, rect.Height + rect.Y);
                    ps[5] = new PointF(r1 + rect.X, rect.Height - (rect.Height - r) / 2 + rect.Y);
                    ps[6] = new PointF(rect.X, rect.Height - (rect.Height - r) / 2 + rect.Y);
                    break;
                // Identical to case 1.
                case 2:
                    ps[0] = new PointF(rect.X, (rect.Height - r) / 2 + rect.Y);
                    ps[1] = new PointF(r1 + rect.X, (rect.Height - r) / 2 + rect.Y);
                    ps[2] = new PointF(r1 + rect.X, rect.Y);
                    ps[3] = new PointF(rect.Width + rect.X, rect.Height / 2 + rect.Y);
                    ps[4] = new PointF(r1 + rect.X, rect.Height + rect.Y);
                    ps[5] = new PointF(r1 + rect.X, rect.Height - (rect.Height - r) / 2 + rect.Y);
                    ps[6] = new PointF(rect.X, rect.Height - (rect.Height - r) / 2 + rect.Y);
                    break;

                // Left-pointing: apex at the left edge's middle, head base at rect.Width - r1 (x
                // 50 for width 200 and r1 150), then the shaft runs from there to the right edge
                // between (rect.Height - r) / 2 and that plus r.
                case 3:
                    ps[0] = new PointF(rect.X, rect.Height / 2 + rect.Y);
                    ps[1] = new PointF(rect.Width - r1 + rect.X, rect.Y);
                    ps[2] = new PointF(rect.Width - r1 + rect.X, (rect.Height - r) / 2 + rect.Y);
                    ps[3] = new PointF(rect.Width + rect.X, (rect.Height - r) / 2 + rect.Y);
                    ps[4] = new PointF(rect.Width + rect.X, (rect.Height - r) / 2 + r + rect.Y);
                    ps[5] = new PointF(rect.Width - r1 + rect.X, rect.Height - (rect.Height - r) / 2 + rect.Y);
                    ps[6] = new PointF(rect.Width - r1 + rect.X, rect.Height + rect.Y);
                    break;
                // Identical to case 3.
                case 4:
                    ps[0] = new PointF(rect.X, rect.Height / 2 + rect.Y);
                    ps[1] = new PointF(rect.Width - r1 + rect.X, rect.Y);
                    ps[2] = new PointF(rect.Width - r1 + rect.X, (rect.Height - r) / 2 + rect.Y);
                    ps[3] = new PointF(rect.Width + rect.X, (rect.Height - r) / 2 + rect.Y);
                    ps[4] = new PointF(rect.Width + rect.X, (rect.Height - r) / 2 + r + rect.Y);
                    ps[5] = new PointF(rect.Width - r1 + rect.X, rect.Height - (rect.Height - r) / 2 + rect.Y);
                    ps[6] = new PointF(rect.Width - r1 + rect.X, rect.Height + rect.Y);
                    break;
            }

            // Edges join the vertices in array order and return to ps[0]. CloseFigure then marks
            // the figure closed for filling and stroking.
            gp.AddLine(ps[0], ps[1]);
            gp.AddLine(ps[1], ps[2]);
            gp.AddLine(ps[2], ps[3]);
            gp.AddLine(ps[3], ps[4]);
            gp.AddLine(ps[4], ps[5]);
            gp.AddLine(ps[5], ps[6]);
            gp.AddLine(ps[6], ps[0]);

            gp.CloseFigure();
            return gp;
        }
    }
}
