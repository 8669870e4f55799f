using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Adjustments;
using Styling4;
namespace FourWayArrows
{
    /// <summary>
    /// Four-way arrow outline whose proportions come from up to four adjustments, each in units of
    /// 1/21600 of the bounding rectangle.
    /// </summary>
    class FourWayArrowShape : ShapeBase
    {
        internal FourWayArrowShape(RenderTargets.RenderContext a, float b, float c, ShapeStyle e)
            : base(a, b, c, e)
        {
        }

        /// <summary>
        /// Returns a closed 32-point polygon inside a. Every proportion scales with the rectangle,
        /// so a non-square rectangle stretches the arrow rather than keeping the heads square.
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF a)
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            // Each proportion is held twice: once scaled by a.Height (l, t, c1, hypotenuse) and
            // once by a.Width (s, q, m, i). Both members of a pair always come from the same
            // adjustment or default, so the shape stays symmetric about both centre lines.
            float s = 0f, l = 0f, t = 0f, q = 0f, m = 0f, c1 = 0f, hypotenuse = 0f, i = 0f;
            // Exactly 32 points: eight per arrow arm, in the order left tip, top tip, right tip,
            // bottom tip.
            PointF[] array = new PointF[32];
            // The adjustment count selects which values override the defaults. Any count other
            // than 1 to 4, including 0, falls through to the default proportions.
            switch (RenderContext.ShapeAdjustments.Values.Count)
            {
                // A single adjustment replaces one pair, chosen by its method_0() value. The final
                // else treats any other value as the fourth pair.
                case 1:
                    // Adjustment values are divided by 21600, so 21600 stands for the full width
                    // or height. For example, a value of 5400 on a 216-wide rectangle gives s =
                    // 54.
                    if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327)
                    {
                        l = a.Height * ((float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f);
                        s = a.Width * ((float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f);
                        t = a.Height * 8048.0f / 21600.0f;
                        q = a.Width * 8048.0f / 21600.0f;
                        c1 = a.Height * 2716.0f / 21600.0f;
                        m = a.Width * 2716.0f / 21600.0f;
                        hypotenuse = a.Height * 9468.0f / 21600.0f;
                        i = a.Width * 9468.0f / 21600.0f;
                    }
                    else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 328)
                    {
                        l = a.Height * (5368.0f / 21600.0f);
                        s = a.Width * 5368.0f / 21600.0f;
                        t = a.Height * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f;
                        q = a.Width * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f;
                        c1 = a.Height * 2716.0f / 21600.0f;
                        m = a.Width * 2716.0f / 21600.0f;
                        hypotenuse = a.Height * 9468.0f / 21600.0f;
                        i = a.Width * 9468.0f / 21600.0f;
                    }
                    else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 329)
                    {
                        l = a.Height * (5368.0f / 21600.0f);
                        s = a.Width * 5368.0f / 21600.0f;
                        t = a.Height * 8048.0f / 21600.0f;
                        q = a.Width * 8048.0f / 21600.0f;
                        c1 = a.Height * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f;
                        m = a.Width * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f;
                        hypotenuse = a.Height * 9468.0f / 21600.0f;
                        i = a.Width * 9468.0f / 21600.0f;
                    }
                    else
                    {
                        l = a.Height * (5368.0f / 21600.0f);
                        s = a.Width * 5368.0f / 21600.0f;
                        t = a.Height * 8048.0f / 21600.0f;
                        q = a.Width * 8048.0f / 21600.0f;
                        c1 = a.Height * 2716.0f / 21600.0f;
                        m = a.Width * 2716.0f / 21600.0f;
                        hypotenuse = a.Height * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f;
                        i = a.Width * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f;
                    }
                    break;
                // Two adjustments must appear in ascending method_0() order, and each branch
                // handles one ordered pair. If the pair matches none of the branches, all eight
                // values stay at 0f.
                case 2:
                    if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 328)
                    {
                        l = a.Height * ((float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f);
                        s = a.Width * ((float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f);
                        t = a.Height * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600.0f;
                        q = a.Width * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600.0f;
                        c1 = a.Height * 2716.0f / 21600.0f;
                        m = a.Width * 2716.0f / 21600.0f;
                        hypotenuse = a.Height * 9468.0f / 21600.0f;
                        i = a.Width * 9468.0f / 21600.0f;
                    }
                    else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 329)
                    {
                        l = a.Height * ((float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f);
                        s = a.Width * ((float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f);
                        t = a.Height * 8048.0f / 21600.0f;
                        q = a.Width * 8048.0f / 21600.0f;
                        c1 = a.Height * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600.0f;
                        m = a.Width * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600.0f;
                        hypotenuse = a.Height * 9468.0f / 21600.0f;
                        i = a.Width * 9468.0f / 21600.0f;
                    }
                    else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 330)
                    {
                        l = a.Height * ((float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f);
                        s = a.Width * ((float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f);
                        t = a.Height * 8048.0f / 21600.0f;
                        q = a.Width * 8048.0f / 21600.0f;
                        c1 = a.Height * 2716.0f / 21600.0f;
                        m = a.Width * 2716.0f / 21600.0f;
                        hypotenuse = a.Height * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600.0f;
                        i = a.Width * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600.0f;
                    }
                    else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 328 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 329)
                    {
                        l = a.Height * (5368.0f / 21600.0f);
                        s = a.Width * 5368.0f / 21600.0f;
                        t = a.Height * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f;
                        q = a.Width * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f;
                        c1 = a.Height * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600.0f;
                        m = a.Width * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600.0f;
                        hypotenuse = a.Height * 9468.0f / 21600.0f;
                        i = a.Width * 9468.0f / 21600.0f;
                    }
                    else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 328 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 330)
                    {
                        l = a.Height * (5368.0f / 21600.0f);
                        s = a.Width * 5368.0f / 21600.0f;
                        t = a.Height * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f;
                        q = a.Width * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f;
                        c1 = a.Height * 2716.0f / 21600.0f;
                        m = a.Width * 2716.0f / 21600.0f;
                        hypotenuse = a.Height * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600.0f;
                        i = a.Width * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600.0f;
                    }
                    else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 329 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 330)
                    {
                        l = a.Height * (5368.0f / 21600.0f);
                        s = a.Width * 5368.0f / 21600.0f;
                        t = a.Height * 8048.0f / 21600.0f;
                        q = a.Width * 8048.0f / 21600.0f;
                        c1 = a.Height * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f;
                        m = a.Width * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f;
                        hypotenuse = a.Height * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600.0f;
                        i = a.Width * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600.0f;
                    }
                    break;
                // Three adjustments follow the same rule: an ordered triple that matches no branch
                // leaves every value at 0f.
                case 3:
                    if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 328 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetId() == 329)
                    {
                        l = a.Height * ((float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f);
                        s = a.Width * ((float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f);
                        t = a.Height * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600.0f;
                        q = a.Width * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600.0f;
                        c1 = a.Height * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetValue()) / 21600.0f;
                        m = a.Width * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetValue()) / 21600.0f;
                        hypotenuse = a.Height * 9468.0f / 21600.0f;
                        i = a.Width * 9468.0f / 21600.0f;
                    }
                    else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 329 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetId() == 330)
                    {
                        l = a.Height * ((float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f);
                        s = a.Width * ((float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f);
                        t = a.Height * 8048.0f / 21600.0f;
                        q = a.Width * 8048.0f / 21600.0f;
                        c1 = a.Height * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600.0f;
                        m = a.Width * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600.0f;
                        hypotenuse = a.Height * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetValue()) / 21600.0f;
                        i = a.Width * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetValue()) / 21600.0f;
                    }
                    else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 328 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 329 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetId() == 330)
                    {
                        l = a.Height * (5368.0f / 21600.0f);
                        s = a.Width * 5368.0f / 21600.0f;
                        t = a.Height * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f;
                        q = a.Width * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f;
                        c1 = a.Height * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600.0f;
                        m = a.Width * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600.0f;
                        hypotenuse = a.Height * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetValue()) / 21600.0f;
                        i = a.Width * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetValue()) / 21600.0f;
                    }
                    else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 328 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetId() == 330)
                    {
                        l = a.Height * ((float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f);
                        s = a.Width * ((float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f);
                        t = a.Height * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600.0f;
                        q = a.Width * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600.0f;
                        c1 = a.Height * 2716.0f / 21600.0f;
                        m = a.Width * 2716.0f / 21600.0f;
                        hypotenuse = a.Height * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetValue()) / 21600.0f;
                        i = a.Width * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetValue()) / 21600.0f;
                    }
                    break;
                // With four adjustments, position alone decides the mapping. Index 0 feeds l/s, 1
                // feeds t/q, 2 feeds c1/m and 3 feeds hypotenuse/i, and GetId() is not checked.
                case 4:
                    l = a.Height * ((float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f);
                    s = a.Width * ((float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600.0f);
                    t = a.Height * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600.0f;
                    q = a.Width * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600.0f;
                    c1 = a.Height * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetValue()) / 21600.0f;
                    m = a.Width * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetValue()) / 21600.0f;
                    hypotenuse = a.Height * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[3]).GetValue()) / 21600.0f;
                    i = a.Width * (float)Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[3]).GetValue()) / 21600.0f;
                    break;
                // Default proportions: 5368, 8048, 2716 and 9468 out of 21600. On a 216x216
                // rectangle these give s = l = 53.68, q = t = 80.48, m = c1 = 27.16 and i =
                // hypotenuse = 94.68.
                default:
                    l = a.Height * (5368.0f / 21600.0f);
                    s = a.Width * 5368.0f / 21600.0f;
                    t = a.Height * 8048.0f / 21600.0f;
                    q = a.Width * 8048.0f / 21600.0f;
                    c1 = a.Height * 2716.0f / 21600.0f;
                    m = a.Width * 2716.0f / 21600.0f;
                    hypotenuse = a.Height * 9468.0f / 21600.0f;
                    i = a.Width * 9468.0f / 21600.0f;
                    break;
            }
            // The outline starts at the left arrow tip, at mid-height on the left edge, and then
            // runs clockwise. Changing this order would make AddPolygon draw a self-crossing
            // outline.
            array[0] = new PointF(a.X, a.Y + a.Height / 2f);
            // Left arrow head: m is the x of the head's base, and t and hypotenuse are the y
            // values of its outer corner and of the shaft edge.
            array[1] = new PointF(a.X + m, a.Y + t);
            array[2] = new PointF(a.X + m, a.Y + hypotenuse);
            // (a.Width - 2s) / 2 is the left edge of the vertical shaft, which is 2s wide and
            // centred. With the defaults on a 216-wide rectangle this is (216 - 107.36) / 2 =
            // 54.32.
            array[3] = new PointF(a.X + (a.Width - s * 2f) / 2f, a.Y + hypotenuse);
            // (a.Height - 2l) / 2 is the top edge of the horizontal shaft, which is 2l tall and
            // centred. Points 3 to 4 form the inner corner between the left arm and the top arm.
            array[4] = new PointF(a.X + (a.Width - s * 2f) / 2f, a.Y + (a.Height - l * 2f) / 2f);
            // Top arrow head: c1 and i are the head base y and the shaft-side x. The top arm
            // reuses the left arm's pairs with x and y swapped.
            array[5] = new PointF(a.X + i, a.Y + (a.Height - l * 2f) / 2f);
            array[6] = new PointF(a.X + i, a.Y + c1);
            array[7] = new PointF(a.X + q, a.Y + c1);
            // Top tip, at the horizontal centre of the top edge.
            array[8] = new PointF(a.X + a.Width / 2f, a.Y);
            // From here the right half mirrors the left half: every x is measured from the right
            // edge as a.Width minus the same offset.
            array[9] = new PointF(a.X + a.Width - q, a.Y + c1);
            array[10] = new PointF(a.X + a.Width - i, a.Y + c1);
            array[11] = new PointF(a.X + a.Width - i, a.Y + (a.Height - l * 2f) / 2f);
            // a.Width - (a.Width - 2s) / 2 is the right edge of the vertical shaft. It equals the
            // left edge plus 2s, for example 54.32 + 107.36 = 161.68.
            array[12] = new PointF(a.X + (a.Width - (a.Width - s * 2f) / 2f), a.Y + (a.Height - l * 2f) / 2f);
            array[13] = new PointF(a.X + (a.Width - (a.Width - s * 2f) / 2f), a.Y + hypotenuse);
            array[14] = new PointF(a.X + a.Width - m, a.Y + hypotenuse);
            array[15] = new PointF(a.X + a.Width - m, a.Y + t);
            // Right tip, at mid-height on the right edge.
            array[16] = new PointF(a.X + a.Width, a.Y + a.Height / 2f);
            // The bottom half mirrors the top half: every y is a.Height minus the same offset used
            // above.
            array[17] = new PointF(a.X + a.Width - m, a.Y + a.Height - t);
            array[18] = new PointF(a.X + a.Width - m, a.Y + a.Height - hypotenuse);
            array[19] = new PointF(a.X + a.Width - (a.Width - s * 2f) / 2f, a.Y + a.Height - hypotenuse);
            array[20] = new PointF(a.X + (a.Width - (a.Width - s * 2f) / 2f), a.Y + a.Height - (a.Height - l * 2f) / 2f);
            array[21] = new PointF(a.X + (a.Width - i), a.Y + a.Height - (a.Height - l * 2f) / 2f);
            array[22] = new PointF(a.X + a.Width - i, a.Y + a.Height - c1);
            array[23] = new PointF(a.X + a.Width - q, a.Y + a.Height - c1);
            // Bottom tip, at the horizontal centre of the bottom edge.
            array[24] = new PointF(a.X + a.Width / 2f, a.Y + a.Height);
            array[25] = new PointF(a.X + q, a.Y + a.Height - c1);
            array[26] = new PointF(a.X + i, a.Y + a.Height - c1);
            array[27] = new PointF(a.X + i, a.Y + a.Height - (a.Height - l * 2f) / 2f);
            array[28] = new PointF(a.X + (a.Width - s * 2f) / 2f, a.Y + a.Height - (a.Height - l * 2f) / 2f);
            array[29] = new PointF(a.X + (a.Width - s * 2f) / 2f, a.Y + a.Height - hypotenuse);
            array[30] = new PointF(a.X + m, a.Y + a.Height - hypotenuse);
            // The last point sits directly below point 1. AddPolygon closes the figure back to
            // point 0, so no explicit closing point is added.
            array[31] = new PointF(a.X + m, a.Y + a.Height - t);
            // A single polygon is added to a new path, so the returned path holds one closed
            // figure. The caller receives ownership of it.
            graphicsPath.AddPolygon(array);
            return graphicsPath;
        }
    }
}
