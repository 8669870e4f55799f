using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace LeftRightArrowCallouts
{
    /// <summary>
    /// Outline of a horizontal double-headed arrow with a centred vertical bar; the whole outline
    /// is one closed 18-point polygon built from the bounding rectangle.
    /// </summary>
    internal class LeftRightArrowCalloutShape : EngineCore.ShapeBase
    {
        internal LeftRightArrowCalloutShape(RenderTargets.RenderContext bitmap, float left, float top, Styling4.ShapeStyle cn)
            : base(bitmap, left, top, cn)
        {
        }

        internal override GraphicsPath BuildPath(RectangleF rect)
        {
            GraphicsPath gPath = new GraphicsPath();

            float nfang = 0f;
            float nWidth = 0f;
            float nHeight = 0f;
            float nNodeHeight = 0f;

            PointF[] points = new PointF[18];

            // The shaft, head and head-length values scale by the shorter side, so a wide
            // rectangle keeps its arrowheads in proportion; only the bar width scales by the full
            // width.
            float height = Math.Min(rect.Width, rect.Height);
            if (ShapeContext.AdjustmentValues != null)
            {
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    // Adjustment values are in 1/100000 units of the shorter side: with a 200 x
                    // 100 rectangle, a value of 25000 gives 25.
                    nfang = height * (Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f);
                    // Values[1] through Values[3] fall back to their defaults when the list is
                    // too short to hold them.
                    nHeight = ShapeContext.AdjustmentValues.Values.Count > 1 ? height * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000f : height * 25000f / 100000f;
                    nWidth = ShapeContext.AdjustmentValues.Values.Count > 2 ? height * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[2]) / 100000f : height * 25000f / 100000f;
                    nNodeHeight = ShapeContext.AdjustmentValues.Values.Count > 3 ? rect.Width * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[3]) / 100000f : rect.Width * 48123f / 100000f;
                }
                else
                {
                    // Defaults match the adjustment path with 25000 for each proportion and 48123
                    // for the bar width; a 200 x 100 rectangle gives 25, 25, 25 and about 96.2.
                    nfang = height * 0.25f;
                    nHeight = height * 25000f / 100000f;
                    nWidth = height * 25000f / 100000f;
                    nNodeHeight = rect.Width * 48123f / 100000f;
                }
            }
            else
            {
                nfang = height * 0.25f;
                nHeight = height * 25000f / 100000f;
                nWidth = height * 25000f / 100000f;
                nNodeHeight = rect.Width * 48123f / 100000f;
            }

            // Points run clockwise from the left tip, so the shaft, bar and heads form one
            // outline; reordering them would make the polygon cross itself.
            points[0] = new PointF(rect.X, rect.Y + rect.Height / 2);
            points[1] = new PointF(rect.X + nWidth, rect.Y + rect.Height / 2 - nHeight);
            points[2] = new PointF(rect.X + nWidth, rect.Y + rect.Height / 2 - nfang / 2);
            // The bar is centred horizontally: its left edge sits at (Width - bar) / 2, so a
            // 200-wide rectangle with a 96.2 bar starts at about 51.9.
            points[3] = new PointF(rect.X + (rect.Width - nNodeHeight) / 2, rect.Y + rect.Height / 2 - nfang / 2);
            points[4] = new PointF(rect.X + (rect.Width - nNodeHeight) / 2, rect.Y);
            points[5] = new PointF(rect.X + (rect.Width - nNodeHeight) / 2 + nNodeHeight, rect.Y);
            points[6] = new PointF(rect.X + (rect.Width - nNodeHeight) / 2 + nNodeHeight, rect.Y + rect.Height / 2 - nfang / 2);
            points[7] = new PointF(rect.X + rect.Width - nWidth, rect.Y + rect.Height / 2 - nfang / 2);
            points[8] = new PointF(rect.X + rect.Width - nWidth, rect.Y + rect.Height / 2 - nHeight);
            points[9] = new PointF(rect.X + rect.Width, rect.Y + rect.Height / 2);
            points[10] = new PointF(rect.X + rect.Width - nWidth, rect.Y + rect.Height / 2 + nHeight);
            // The expression - nfang / 2 + nfang is the lower shaft edge, mirroring the upper edge
            // at centre - nfang / 2.
            points[11] = new PointF(rect.X + rect.Width - nWidth, rect.Y + rect.Height / 2 - nfang / 2 + nfang);
            points[12] = new PointF(rect.X + (rect.Width - nNodeHeight) / 2 + nNodeHeight, rect.Y + rect.Height / 2 - nfang / 2 + nfang);
            points[13] = new PointF(rect.X + (rect.Width - nNodeHeight) / 2 + nNodeHeight, rect.Y + rect.Height);
            points[14] = new PointF(rect.X + (rect.Width - nNodeHeight) / 2, rect.Y + rect.Height);
            points[15] = new PointF(rect.X + (rect.Width - nNodeHeight) / 2, rect.Y + rect.Height / 2 - nfang / 2 + nfang);
            points[16] = new PointF(rect.X + nWidth, rect.Y + rect.Height / 2 - nfang / 2 + nfang);
            points[17] = new PointF(rect.X + nWidth, rect.Y + rect.Height / 2 + nHeight);

            gPath.AddPolygon(points);
            return gPath;
        }
    }
}
