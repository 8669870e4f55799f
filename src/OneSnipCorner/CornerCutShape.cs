using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace OneSnipCorner {
    /// <summary>
    /// Outline shape with one cut corner; the preset type (1 to 4) picks which corner is cut.
    /// </summary>
    internal class CornerCutShape : EngineCore.ShapeBase {
        internal CornerCutShape(RenderTargets.RenderContext pageBorder, float pageWidth, float pageHeight, Styling4.ShapeStyle renderPara)
            : base(pageBorder, pageWidth, pageHeight, renderPara) {
            Runtime3.Bootstrap.Initialize();
        }

        /// <summary>
        /// rcBorder gives only the size; every point is shifted by Left and Top to place
        /// the outline on the page.
        /// </summary>
        internal override GraphicsPath GetOutlinePath(RectangleF rcBorder) {
            GraphicsPath gp = null;
            float width, height;
            PointF[] p5;
            width = 0;
            height = 0;
            gp = new GraphicsPath();
            p5 = new PointF[6];

            // Adjustment values are scaled by 100000 against the shorter side. For a 200 by 100
            // border with a value of 25000, the arm is 100 * 25000 / 100000 = 25.
            if (ShapeContext.AdjustmentValues != null && ShapeContext.AdjustmentValues.Values.Count > 0) {
                width = Math.Min(rcBorder.Width, rcBorder.Height) * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f;
                height = ShapeContext.AdjustmentValues.Values.Count > 1 ? Math.Min(rcBorder.Width, rcBorder.Height) * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000f : Math.Min(rcBorder.Width, rcBorder.Height) * 0.5f;
            }
            else {
                // With no adjustments, both arms are half the shorter side. For a 200 by 100
                // border, each is 50.
                width = Math.Min(rcBorder.Width, rcBorder.Height) * 0.5f;
                height = Math.Min(rcBorder.Width, rcBorder.Height) * 0.5f;
            }

            // When both arms are zero or less, there is no cut to draw. Only two edges are
            // returned, as an open path.
            if (width <= 0 && height <= 0) {
                p5[0] = new PointF(0 + Left, 0 + Top);
                p5[1] = new PointF(0 + Left, rcBorder.Height + Top);
                p5[2] = new PointF(rcBorder.Width + Left, rcBorder.Height + Top);
                gp.AddLine(p5[0], p5[1]);
                gp.AddLine(p5[1], p5[2]);
                return gp;
            }

            // A preset type outside 1 to 4 leaves all six points at (0, 0).
            switch (ShapeContext.PresetType) {
                case 1:
                    p5[0] = new PointF(0 + Left, 0 + Top);
                    p5[1] = new PointF(height + Left, 0 + Top);
                    p5[2] = new PointF(height + Left, rcBorder.Height - width + Top);
                    p5[3] = new PointF(rcBorder.Width + Left, rcBorder.Height - width + Top);
                    p5[4] = new PointF(rcBorder.Width + Left, rcBorder.Height + Top);
                    p5[5] = new PointF(0 + Left, rcBorder.Height + Top);
                    break;

                case 2:

                    p5[0] = new PointF(0 + Left, 0 + Top);
                    p5[1] = new PointF(rcBorder.Width + Left, 0 + Top);
                    p5[2] = new PointF(rcBorder.Width + Left, width + Top);
                    p5[3] = new PointF(height + Left, width + Top);
                    p5[4] = new PointF(height + Left, rcBorder.Height + Top);
                    p5[5] = new PointF(0 + Left, rcBorder.Height + Top);
                    break;

                case 3:

                    p5[0] = new PointF(0 + Left, 0 + Top);
                    p5[1] = new PointF(rcBorder.Width + Left, 0 + Top);
                    p5[2] = new PointF(rcBorder.Width + Left, rcBorder.Height + Top);
                    p5[3] = new PointF(rcBorder.Width - height + Left, rcBorder.Height + Top);
                    p5[4] = new PointF(rcBorder.Width - height + Left, width + Top);
                    p5[5] = new PointF(0 + Left, width + Top);
                    break;

                case 4:

                    p5[0] = new PointF(rcBorder.Width - height + Left, 0 + Top);
                    p5[1] = new PointF(rcBorder.Width + Left, 0 + Top);
                    p5[2] = new PointF(rcBorder.Width + Left, rcBorder.Height + Top);
                    p5[3] = new PointF(0 + Left, rcBorder.Height + Top);
                    p5[4] = new PointF(0 + Left, rcBorder.Height - width + Top);
                    p5[5] = new PointF(rcBorder.Width - height + Left, rcBorder.Height - width + Top);
                    break;
            }

            gp.AddLine(p5[0], p5[1]);
            gp.AddLine(p5[1], p5[2]);
            gp.AddLine(p5[2], p5[3]);
            gp.AddLine(p5[3], p5[4]);
            gp.AddLine(p5[5], p5[0]);
            // CloseFigure joins the last point back to the first one.
            gp.CloseFigure();
            return gp;
        }
    }
}
