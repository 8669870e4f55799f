using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;
using Styling4;
using EngineCore;
using Adjustments;

namespace Shapes.Plaque
{
    /// <summary>
    /// Rectangle with concave (inward) corners of radius adjval, scaled against the shorter side.
    /// </summary>
    internal class PlaqueShape : ShapeBase
    {
        internal PlaqueShape(RenderContext canvas, float w, float h, ShapeStyle style) : base(canvas, w, h, style)
        {
        }

        internal override GraphicsPath CreatePath(RectangleF rect)
        {
            GraphicsPath path = new GraphicsPath();
            PointF[] ps = new PointF[8];
            float adjval = 0f;
            // With no adjustment the radius is 0.13 of the height only, so a 200x40 box gets 5.2.
            if (RenderContext.ShapeAdjustments.Items.Count > 0) adjval = Math.Min(rect.Width, rect.Height) * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f; else adjval = rect.Height * 0.13f;
            if (adjval <= 0)
            {
                path.AddRectangle(rect);
                path.CloseFigure();
                return path;
            }
            float ltr;
            ltr = 2 * adjval;
            SizeF size = new SizeF(ltr, ltr);
            // The arc box is centred on the top-left corner so each arc bulges inward; rect.X and
            // rect.Y are overwritten here, and rect.Right and rect.Bottom below depend on that.
            rect.X = -adjval + this.oftx;
            rect.Y = -adjval + this.ofty;
            RectangleF arc = new RectangleF(rect.Location, size);
            ps[0] = new PointF(adjval + this.oftx, this.ofty);
            ps[1] = new PointF(rect.Width - adjval + this.oftx, this.ofty);
            ps[2] = new PointF(rect.Width + this.oftx, adjval + this.ofty);
            ps[3] = new PointF(rect.Width + this.oftx, rect.Height - adjval + this.ofty);
            ps[4] = new PointF(rect.Width - adjval + this.oftx, rect.Height + this.ofty);
            ps[5] = new PointF(adjval + this.oftx, rect.Height + this.ofty);
            ps[6] = new PointF(this.oftx, rect.Height - adjval + this.ofty);
            ps[7] = new PointF(this.oftx, adjval + this.ofty);

            path.AddLine(ps[6], ps[7]);
            // Negative sweeps make the arcs turn inward. Each arc joins the end of one straight
            // edge to the start of the next.
            path.AddArc(arc, 90, -90);
            path.AddLine(ps[0], ps[1]);

            arc.X = rect.Right;
            path.AddArc(arc, 180, -90);
            path.AddLine(ps[2], ps[3]);

            arc.Y = rect.Bottom;
            path.AddArc(arc, 270, -90);
            path.AddLine(ps[4], ps[5]);

            arc.X = rect.Left;
            path.AddArc(arc, 360, -90);
            path.AddLine(ps[6], ps[7]);
            return path;
        }
    }
}
