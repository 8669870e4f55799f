/*
 * Builds a closed outline shaped like a rectangle with a square notch cut from each corner, or a
 * plain rectangle when the notch size is zero or negative.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace App.Rendering.Outlines
{
    using RenderTargets;
    using EngineCore;
    using Adjustments;

    internal class NotchedOutlineElement : ShapeBase
    {
        internal NotchedOutlineElement(RenderContext a, float b, float c, Styling4.ShapeStyle e)
          : base(a, b, c, e)
        {
        }
        internal override GraphicsPath BuildOutline(RectangleF a)
        {
            GraphicsPath b;
            PointF[] c;
            float e;
            b = new GraphicsPath();
            c = new PointF[12];
            e = 0f;
            // The notch size is the first adjustment on a 21600 scale times the shorter side, or
            // 0.24 of that side when there is no adjustment: a 100 by 50 shape with value 5400
            // gives 50 * 5400 / 21600 = 12.5.
            if (RenderContext.ShapeAdjustments.Items.Count > 0)
                e = Math.Min(a.Width, a.Height) * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f;
            else
                e = Math.Min(a.Width, a.Height) * 0.24f;
            if ((double)e <= 0.0)
            {
                b.AddRectangle(a);
                b.CloseFigure();
                return b;
            }
            // The points take their origin from OffsetX and OffsetY and use only the width and
            // height of a. They run clockwise from the left edge, stepping in by e and back out at
            // each corner.
            c[0] = new PointF(OffsetX, e + OffsetY);
            c[1] = new PointF(e + OffsetX, e + OffsetY);
            c[2] = new PointF(e + OffsetX, OffsetY);
            c[3] = new PointF(a.Width - e + OffsetX, OffsetY);
            c[4] = new PointF(a.Width - e + OffsetX, e + OffsetY);
            c[5] = new PointF(a.Width + OffsetX, e + OffsetY);
            c[6] = new PointF(a.Width + OffsetX, a.Height - e + OffsetY);
            c[7] = new PointF(a.Width - e + OffsetX, a.Height - e + OffsetY);
            c[8] = new PointF(a.Width - e + OffsetX, a.Height + OffsetY);
            c[9] = new PointF(e + OffsetX, a.Height + OffsetY);
            c[10] = new PointF(e + OffsetX, a.Height - e + OffsetY);
            c[11] = new PointF(OffsetX, a.Height - e + OffsetY);
            // Each segment joins two neighbouring points and the last one returns to c[0], which
            // makes a twelve-sided figure.
            b.AddLine(c[0], c[1]);
            b.AddLine(c[1], c[2]);
            b.AddLine(c[2], c[3]);
            b.AddLine(c[3], c[4]);
            b.AddLine(c[4], c[5]);
            b.AddLine(c[5], c[6]);
            b.AddLine(c[6], c[7]);
            b.AddLine(c[7], c[8]);
            b.AddLine(c[8], c[9]);
            b.AddLine(c[9], c[10]);
            b.AddLine(c[10], c[11]);
            b.AddLine(c[11], c[0]);
            b.CloseFigure();
            return b;
        }
    }
}
