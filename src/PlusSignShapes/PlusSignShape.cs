/*
 * Builds the outline of a plus sign from a box size, placed at the shape's Left and Top rather
 * than at the rectangle's own X and Y. CreatePath takes the arm thickness from the style's first
 * adjustment value, or a default, and then returns one of two results: two separate open centre
 * lines, or a single closed twelve-corner figure.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;
using RenderTargets;

namespace PlusSignShapes
{
    internal class PlusSignShape : ShapeBase
    {
        internal PlusSignShape(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
        }

        /// <summary>
        /// Each call builds and returns a new path; only the rectangle's Width and Height affect
        /// the geometry.
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF a)
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            PointF[] array = new PointF[12];
            // The arm thickness is in 1/100000 of the shorter side, with a default of 24.153%; for
            // a 100x100 box that gives about 24.15.
            float num = 0f;
            if (Style.ShapeAdjustments != null)
            {
                if (Style.ShapeAdjustments.rAXN0u5Ep.Count > 0)
                {
                    // For a 100x60 box, an adjustment of 50000 gives a thickness of 60 * 50000 /
                    // 100000 = 30. A value of zero or less sends the method into the open-line
                    // branch below.
                    num = Math.Min(a.Width, a.Height) * Convert.ToSingle(Style.ShapeAdjustments.rAXN0u5Ep[0]) / 100000f;
                }
                else
                {
                    num = Math.Min(a.Width, a.Height) * 0.24153f;
                }
            }
            else
            {
                num = Math.Min(a.Width, a.Height) * 0.24153f;
            }
            // A thickness of zero or less gives two open centre lines spanning 13.5% to 86.5% on
            // each axis.
            if (num <= 0f)
            {
                array[0] = new PointF(0.135f * a.Width + Left, a.Height / 2f + Top);
                array[1] = new PointF(a.Width / 2f + Left, 0.135f * a.Height + Top);
                array[2] = new PointF(0.865f * a.Width + Left, a.Height / 2f + Top);
                array[3] = new PointF(a.Width / 2f + Left, 0.865f * a.Height + Top);
                graphicsPath.AddLine(array[0], array[2]);
                // StartFigure splits the two lines into separate figures, so the vertical line is
                // not joined to the end of the horizontal one.
                graphicsPath.StartFigure();
                graphicsPath.AddLine(array[1], array[3]);
                graphicsPath.StartFigure();
                return graphicsPath;
            }
            // Twelve corners trace the plus outline clockwise from the left arm's top edge. The
            // arms are centred with width num and reach 13.5% and 86.5% of each side.
            array[0] = new PointF(0.135f * a.Width + Left, (a.Height - num) / 2f + Top);
            // For the default 100x100 case the arm edges sit at (100 - 24.153) / 2 ≈ 37.92 and
            // 37.92 + 24.153 ≈ 62.08 on both axes. Corners 1, 4, 7 and 10 are the inner corners
            // where the arms meet.
            array[1] = new PointF((a.Width - num) / 2f + Left, (a.Height - num) / 2f + Top);
            array[2] = new PointF((a.Width - num) / 2f + Left, 0.135f * a.Height + Top);
            array[3] = new PointF((a.Width - num) / 2f + num + Left, 0.135f * a.Height + Top);
            array[4] = new PointF((a.Width - num) / 2f + num + Left, (a.Height - num) / 2f + Top);
            array[5] = new PointF(0.865f * a.Width + Left, (a.Height - num) / 2f + Top);
            array[6] = new PointF(0.865f * a.Width + Left, (a.Height - num) / 2f + num + Top);
            array[7] = new PointF((a.Width - num) / 2f + num + Left, (a.Height - num) / 2f + num + Top);
            array[8] = new PointF((a.Width - num) / 2f + num + Left, 0.865f * a.Height + Top);
            array[9] = new PointF((a.Width - num) / 2f + Left, 0.865f * a.Height + Top);
            array[10] = new PointF((a.Width - num) / 2f + Left, (a.Height - num) / 2f + num + Top);
            array[11] = new PointF(0.135f * a.Width + Left, (a.Height - num) / 2f + num + Top);
            graphicsPath.AddLine(array[0], array[1]);
            graphicsPath.AddLine(array[1], array[2]);
            graphicsPath.AddLine(array[2], array[3]);
            graphicsPath.AddLine(array[3], array[4]);
            graphicsPath.AddLine(array[4], array[5]);
            graphicsPath.AddLine(array[5], array[6]);
            graphicsPath.AddLine(array[6], array[7]);
            graphicsPath.AddLine(array[7], array[8]);
            graphicsPath.AddLine(array[8], array[9]);
            graphicsPath.AddLine(array[9], array[10]);
            graphicsPath.AddLine(array[10], array[11]);
            graphicsPath.AddLine(array[11], array[0]);
            // The last segment already returns to array[0]; CloseFigure also marks the figure as
            // closed for fills and line joins.
            graphicsPath.CloseFigure();
            return graphicsPath;
        }
    }
}
