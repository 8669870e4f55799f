using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace LeftRightUpArrows
{
    /// <summary>
    /// Bent arrow whose shaft turns through a rounded return; presets 1 and 4 point the head up,
    /// presets 2 and 3 mirror it to point down.
    /// </summary>
    internal class LeftRightUpArrowShape : EngineCore.ShapeBase
    {
        internal LeftRightUpArrowShape(RenderTargets.RenderContext bitmap, float left, float top, Styling4.ShapeStyle cn)
            : base(bitmap, left, top, cn)
        {
        }

        internal override GraphicsPath BuildPath(RectangleF rect)
        {
            float x = rect.X;           //左上角
            float y = rect.Y;
            float width = rect.Width;   //宽
            float height = rect.Height; //高

            float skellWidth1 = 0f;

            float openingHeight1 = 0f;

            float openingWidth1 = 0f;

            //最小宽
            float lastsize = Math.Min(width, height);
            if (ShapeContext.AdjustmentValues != null)
            {
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    // Values[0] sets the shaft thickness, Values[1] the head half-width and
                    // Values[2] the head length, each in 1/100000 units.
                    skellWidth1 = lastsize * (Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f);

                    openingHeight1 = ShapeContext.AdjustmentValues.Values.Count > 1 ? lastsize * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000f : lastsize * 0.25f;

                    openingWidth1 = ShapeContext.AdjustmentValues.Values.Count > 2 ? lastsize * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[2]) / 100000f : lastsize * 0.25f;

                    // An exact 50000 head half-width drops the head length to zero.
                    if (ShapeContext.AdjustmentValues.Values.Count > 1 && Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) == 50000)
                        openingWidth1 = 0;

                    // A zero head half-width forces a zero shaft thickness.
                    if (ShapeContext.AdjustmentValues.Values.Count > 1 && Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) == 0)
                        skellWidth1 = 0;
                }
                else
                {
                    skellWidth1 = lastsize * 0.25f;
                    openingHeight1 = lastsize * 0.25f;
                    openingWidth1 = lastsize * 0.25f;
                }
            }
            else
            {
                skellWidth1 = lastsize * 0.25f;
                openingHeight1 = lastsize * 0.25f;
                openingWidth1 = lastsize * 0.25f;
            }

            // offset1 is the left x of the head base, centred on the width: a 100 width with a 25
            // half-width gives 25, so the head spans 25 to 75.
            float offset1 = width / 2 - openingHeight1;
            float radius = openingWidth1;
            float offset2 = skellWidth1 / 2;
            // radius_inner is the gap from the head edge to the shaft edge; with the 25 defaults
            // it is 25 - 12.5 = 12.5.
            float radius_inner = openingHeight1 - skellWidth1 / 2;
            // half1 puts the shaft's left edge half a shaft width left of centre, so the shaft is
            // centred under the head tip.
            float half1 = width / 2 - offset2;

            PointF[] pf = new PointF[17];
            // Any PresetType other than 1 to 4 leaves all 17 points at the origin.
            switch (ShapeContext.PresetType)
            {
                case 1:
                case 4:
                    pf[0] = new PointF(x + offset1, y + radius);
                    pf[1] = new PointF(x + width / 2, y);
                    pf[2] = new PointF(x + width - offset1, y + radius);
                    pf[3] = new PointF(x + width - half1, y + radius);
                    pf[4] = new PointF(x + width - half1, y + height - radius_inner - 2 * offset2);
                    pf[5] = new PointF(x + width - radius, y + height - radius_inner - 2 * offset2);
                    pf[6] = new PointF(x + width - radius, y + height - 2 * radius_inner - 2 * offset2);
                    pf[7] = new PointF(x + width, y + height - radius_inner - offset2);
                    pf[8] = new PointF(x + width - radius, y + height);
                    pf[9] = new PointF(x + width - radius, y + height - radius_inner);
                    pf[10] = new PointF(x + radius, y + height - radius_inner);
                    pf[11] = new PointF(x + radius, y + height);
                    pf[12] = new PointF(x, y + height - radius_inner - offset2);
                    pf[13] = new PointF(x + radius, y + height - 2 * radius_inner - 2 * offset2);
                    pf[14] = new PointF(x + radius, y + height - radius_inner - 2 * offset2);
                    pf[15] = new PointF(x + half1, y + height - radius_inner - 2 * offset2);
                    pf[16] = new PointF(x + half1, y + radius);
                    break;
                case 2:
                case 3:
                    pf[0] = new PointF(x + offset1, y + height - radius);
                    pf[1] = new PointF(x + width / 2, y + height);
                    pf[2] = new PointF(x + width - offset1, y + height - radius);
                    pf[3] = new PointF(x + width - half1, y + height - radius);
                    pf[4] = new PointF(x + width - half1, y + radius_inner + skellWidth1);
                    pf[5] = new PointF(x + width - radius, y + radius_inner + skellWidth1);
                    pf[6] = new PointF(x + width - radius, y + 2 * openingHeight1);
                    pf[7] = new PointF(x + width, y + openingHeight1);
                    pf[8] = new PointF(x + width - radius, y);
                    pf[9] = new PointF(x + width - radius, y + radius_inner);
                    pf[10] = new PointF(x + radius, y + radius_inner);
                    pf[11] = new PointF(x + radius, y);
                    pf[12] = new PointF(x, y + openingHeight1);
                    pf[13] = new PointF(x + radius, y + 2 * openingHeight1);
                    pf[14] = new PointF(x + radius, y + 2 * openingHeight1 - radius_inner);
                    pf[15] = new PointF(x + half1, y + 2 * openingHeight1 - radius_inner);
                    pf[16] = new PointF(x + half1, y + height - radius);
                    break;
            }

            GraphicsPath gPath = new GraphicsPath();
            gPath.AddPolygon(pf);
            return gPath;
        }
    }
}
