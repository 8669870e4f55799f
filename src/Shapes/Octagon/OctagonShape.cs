/*
 * Builds an octagon by cutting the four corners of the shape rectangle, with the cut size taken
 * from the first shape adjustment or defaulting to 30% of the shorter side. A cut of zero or less
 * yields the plain rectangle instead. The eight vertices are placed relative to oftx and ofty
 * rather than rect.X and rect.Y, so only the rectangle's width and height shape the result.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;
using Styling4;
using EngineCore;
using Adjustments;

namespace Shapes.Octagon
{
    internal class OctagonShape : ShapeBase
    {
        internal OctagonShape(RenderContext canvas, float w, float h, ShapeStyle style) : base(canvas, w, h, style)
        {
        }

        internal override GraphicsPath CreatePath(RectangleF rect)
        {
            GraphicsPath path = new GraphicsPath();
            float adjval;
            // The adjustment is scaled by the shorter side / 21600; with no adjustment a 100 x 60
            // rectangle gets 60 * 0.3 = 18.
            if (RenderContext.ShapeAdjustments.Items.Count > 0) adjval = Math.Min(rect.Width, rect.Height) * (Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f); else adjval = Math.Min(rect.Width, rect.Height) * 0.3f;
            if (adjval <= 0)
            {
                path.AddRectangle(rect);
                path.CloseFigure();
                return path;
            }
            // Each corner moves adjval along both axes, so every cut is at 45 degrees; vertices
            // run clockwise from the left end of the top edge.
            PointF[] ps = new PointF[8];
            ps[0] = new PointF(adjval + this.oftx, this.ofty);
            ps[1] = new PointF(rect.Width - adjval + this.oftx, this.ofty);
            ps[2] = new PointF(rect.Width + this.oftx, adjval + this.ofty);
            ps[3] = new PointF(rect.Width + this.oftx, rect.Height - adjval + this.ofty);
            ps[4] = new PointF(rect.Width - adjval + this.oftx, rect.Height + this.ofty);
            ps[5] = new PointF(adjval + this.oftx, rect.Height + this.ofty);
            ps[6] = new PointF(this.oftx, rect.Height - adjval + this.ofty);
            ps[7] = new PointF(this.oftx, adjval + this.ofty);

            path.AddLine(ps[0], ps[1]);
            path.AddLine(ps[1], ps[2]);
            path.AddLine(ps[2], ps[3]);
            path.AddLine(ps[3], ps[4]);
            path.AddLine(ps[4], ps[5]);
            path.AddLine(ps[5], ps[6]);
            path.AddLine(ps[6], ps[7]);
            path.AddLine(ps[7], ps[0]);
            path.CloseFigure();
            return path;
        }
    }
}
