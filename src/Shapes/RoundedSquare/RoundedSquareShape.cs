/*
 * Builds a rounded rectangle whose corner radius comes from the first shape adjustment scaled by
 * the shorter side, or defaults to 20% of that side; a radius of zero or less gives a plain
 * rectangle.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;
using Styling4;
using EngineCore;
using Adjustments;

namespace Shapes.RoundedSquare
{
    internal class RoundedSquareShape : ShapeBase
    {
        internal RoundedSquareShape(RenderContext canvas, float w, float h, ShapeStyle style) : base(canvas, w, h, style)
        {
        }

        internal override GraphicsPath CreatePath(RectangleF rect)
        {
            GraphicsPath path = new GraphicsPath();
            float adjval;
            if (RenderContext.ShapeAdjustments.Items.Count > 0) adjval = Math.Min(rect.Width, rect.Height) * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f;
            else adjval = Math.Min(rect.Width, rect.Height) * 0.2f;
            if (adjval <= 0)
            {
                path.AddRectangle(rect);
                path.CloseFigure();
                return path;
            }
            float ltr;
            // ltr is the size of each arc's box, twice the radius; a 100 x 80 rectangle with the
            // default gets radius 16 and ltr 32.
            ltr = 2 * adjval;

            RectangleF arc = new RectangleF(rect.Location, new SizeF(ltr, ltr));
            // Corners are added clockwise from top-left by moving one box, and GraphicsPath joins
            // consecutive arcs with straight edges.
            path.AddArc(arc, 180, 90);

            arc.X = rect.Right - ltr;
            path.AddArc(arc, 270, 90);

            arc.Y = rect.Bottom - ltr;
            path.AddArc(arc, 0, 90);

            arc.X = rect.Left;
            path.AddArc(arc, 90, 90);

            path.CloseFigure();

            return path;
        }
    }
}
