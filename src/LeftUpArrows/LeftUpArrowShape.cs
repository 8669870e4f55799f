using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace LeftUpArrows
{
    /// <summary>
    /// Corner arrow with two heads joined by an L-shaped shaft; the preset sets which corner holds
    /// the bend.
    /// </summary>
    internal class LeftUpArrowShape : EngineCore.ShapeBase
    {
        internal LeftUpArrowShape(RenderTargets.RenderContext bitmap, float left, float top, Styling4.ShapeStyle cn)
            : base(bitmap, left, top, cn)
        {
        }

        internal override GraphicsPath BuildPath(RectangleF rect)
        {
            float left = rect.X;
            // The variable called right holds the rectangle's Y, the top edge, and every y
            // coordinate below is offset from it.
            float right = rect.Y;
            float width = rect.Width;
            float height = rect.Height;

            float skellWidthValue = 0f;
            float openingWidth1 = 0f;
            float skellHeight1 = 0f;
            float lastsize = Math.Min(width, height);
            if (ShapeContext.AdjustmentValues != null)
            {
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    // Every proportion scales by the shorter side; in 1/100000 units, Values[0]
                    // sets the shaft thickness, Values[1] the head half-width and Values[2] the
                    // head length.
                    skellWidthValue = lastsize * (Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f);
                    // Values[1] and Values[2] fall back to the default proportion when the list
                    // is too short to hold them.
                    openingWidth1 = ShapeContext.AdjustmentValues.Values.Count > 1 ? lastsize * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000f : lastsize * 0.25f;
                    skellHeight1 = ShapeContext.AdjustmentValues.Values.Count > 2 ? lastsize * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[2]) / 100000f : lastsize * 0.25f;
                }
                else
                {
                    skellWidthValue = lastsize * 0.25f;
                    openingWidth1 = lastsize * 0.25f;
                    skellHeight1 = lastsize * 0.25f;
                }
            }
            else
            {
                skellWidthValue = lastsize * 0.25f;
                openingWidth1 = lastsize * 0.25f;
                skellHeight1 = lastsize * 0.25f;
            }

            GraphicsPath gPath = new GraphicsPath();
            // right1 is the inset from the outer edge to the shaft: a 25 half-width and a 25 shaft
            // give 25 - 12.5 = 12.5.
            float right1 = openingWidth1 - skellWidthValue / 2;
            PointF[] pf = new PointF[12];
            // Presets 3 and 4 put the bend on the left and presets 1 and 2 on the right; 3 and 1
            // send the vertical head up, 4 and 2 send it down. Any other value leaves all 12
            // points at the origin.
            switch (ShapeContext.PresetType)
            {
                case 3:
                    // The outline starts at the right corner of the vertical head's base and runs
                    // tip, base, then along the shaft to the horizontal head, so the points must
                    // stay in this order.
                    pf[0] = new PointF(left + 2 * openingWidth1, right + height - skellHeight1);
                    pf[1] = new PointF(left + openingWidth1, right + height);
                    pf[2] = new PointF(left, right + height - skellHeight1);
                    pf[3] = new PointF(left + right1, right + height - skellHeight1);
                    pf[4] = new PointF(left + right1, right + right1);
                    pf[5] = new PointF(left + width - skellHeight1, right + right1);
                    pf[6] = new PointF(left + width - skellHeight1, right);
                    pf[7] = new PointF(left + width, right + openingWidth1);
                    // The horizontal head has a total height of 2 * openingWidth1, and its tip
                    // sits at openingWidth1.
                    pf[8] = new PointF(left + width - skellHeight1, right + 2 * openingWidth1);
                    pf[9] = new PointF(left + width - skellHeight1, right + 2 * openingWidth1 - right1);
                    pf[10] = new PointF(left + 2 * openingWidth1 - right1, right + 2 * openingWidth1 - right1);
                    pf[11] = new PointF(left + 2 * openingWidth1 - right1, right + height - skellHeight1);
                    break;
                case 4:
                    pf[0] = new PointF(left + 2 * openingWidth1, right + skellHeight1);
                    pf[1] = new PointF(left + openingWidth1, right);
                    pf[2] = new PointF(left, right + skellHeight1);
                    pf[3] = new PointF(left + right1, right + skellHeight1);
                    pf[4] = new PointF(left + right1, right + height - right1);
                    pf[5] = new PointF(left + width - skellHeight1, right + height - right1);
                    pf[6] = new PointF(left + width - skellHeight1, right + height);
                    pf[7] = new PointF(left + width, right + height - openingWidth1);
                    pf[8] = new PointF(left + width - skellHeight1, right + height - 2 * openingWidth1);
                    pf[9] = new PointF(left + width - skellHeight1, right + height - 2 * openingWidth1 + right1);
                    pf[10] = new PointF(left + 2 * openingWidth1 - right1, right + height - 2 * openingWidth1 + right1);
                    pf[11] = new PointF(left + 2 * openingWidth1 - right1, right + skellHeight1);
                    break;
                case 1:
                    pf[0] = new PointF(left + (width - 2 * openingWidth1), right + skellHeight1);
                    pf[1] = new PointF(left + (width - openingWidth1), right);
                    pf[2] = new PointF(left + width, right + skellHeight1);
                    pf[3] = new PointF(left + (width - right1), right + skellHeight1);
                    pf[4] = new PointF(left + (width - right1), right + (height - right1));
                    pf[5] = new PointF(left + skellHeight1, right + (height - right1));
                    pf[6] = new PointF(left + skellHeight1, right + height);
                    pf[7] = new PointF(left, right + (height - openingWidth1));
                    pf[8] = new PointF(left + skellHeight1, right + (height - 2 * openingWidth1));
                    pf[9] = new PointF(left + skellHeight1, right + (height - 2 * openingWidth1 + right1));
                    pf[10] = new PointF(left + (width - 2 * openingWidth1 + right1), right + (height - 2 * openingWidth1 + right1));
                    pf[11] = new PointF(left + (width - 2 * openingWidth1 + right1), right + skellHeight1);
                    break;
                case 2:
                    pf[0] = new PointF(left + (width - 2 * openingWidth1), right + height - skellHeight1);
                    pf[1] = new PointF(left + (width - openingWidth1), right + height);
                    pf[2] = new PointF(left + width, right + height - skellHeight1);
                    pf[3] = new PointF(left + (width - right1), right + height - skellHeight1);
                    pf[4] = new PointF(left + (width - right1), right + right1);
                    pf[5] = new PointF(left + skellHeight1, right + right1);
                    pf[6] = new PointF(left + skellHeight1, right);
                    pf[7] = new PointF(left, right + openingWidth1);
                    pf[8] = new PointF(left + skellHeight1, right + 2 * openingWidth1);
                    pf[9] = new PointF(left + skellHeight1, right + 2 * openingWidth1 - right1);
                    pf[10] = new PointF(left + (width - 2 * openingWidth1 + right1), right + 2 * openingWidth1 - right1);
                    pf[11] = new PointF(left + (width - 2 * openingWidth1 + right1), right + height - skellHeight1);
                    break;
            }

            gPath.AddPolygon(pf);
            return gPath;
        }
    }
}
