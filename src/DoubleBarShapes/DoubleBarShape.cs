/*
 * Builds the outline of two horizontal bars. They span 13.5% to 86.5% of the width and are centred
 * vertically. CreatePath takes the bar thickness and the gap between bars from the first two style
 * adjustment values. Each value is scaled by the smaller side and divided by 100000. Default
 * fractions are used when the values are absent. The two lengths then select one of three layouts:
 * two plain lines, a single collapsed line, or two closed rectangles.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;
using RenderTargets;

namespace DoubleBarShapes
{
    internal class DoubleBarShape : ShapeBase
    {
        internal DoubleBarShape(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
        }

        /// <summary>
        /// Only the width and height of a are used; the path is placed at Left and Top. num is the
        /// thickness of each bar and num2 is the gap. Example: an adjustment of 50000 on a 200 by
        /// 100 box gives 100 × 0.5 = 50.
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF a)
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            PointF[] array = new PointF[8];
            float num = 0f;
            float num2 = 0f;
            if (Style.ShapeAdjustments != null)
            {
                if (Style.ShapeAdjustments.rAXN0u5Ep.Count > 0)
                {
                    // Index 1 is read only when present; otherwise the default gap is used.
                    num = Math.Min(a.Width, a.Height) * Convert.ToSingle(Style.ShapeAdjustments.rAXN0u5Ep[0]) / 100000f;
                    num2 = Style.ShapeAdjustments.rAXN0u5Ep.Count > 1 ? Math.Min(a.Width, a.Height) * Convert.ToSingle(Style.ShapeAdjustments.rAXN0u5Ep[1]) / 100000f : Math.Min(a.Width, a.Height) * 0.1176f;
                }
                else
                {
                    // These defaults apply when the adjustment list is empty; the same defaults
                    // apply when no adjustments exist at all.
                    num = Math.Min(a.Width, a.Height) * 0.24562f;
                    num2 = Math.Min(a.Width, a.Height) * 0.1176f;
                }
            }
            else
            {
                num = Math.Min(a.Width, a.Height) * 0.24562f;
                num2 = Math.Min(a.Width, a.Height) * 0.1176f;
            }
            // With no bar thickness but a gap, the shape collapses to two lines, num2 apart and
            // centred on mid-height. StartFigure keeps each line its own open figure.
            if (num <= 0f && num2 != 0f)
            {
                array[0] = new PointF(0.135f * a.Width + Left, (a.Height - num2) / 2f + Top);
                array[1] = new PointF(0.865f * a.Width + Left, (a.Height - num2) / 2f + Top);
                array[2] = new PointF(0.135f * a.Width + Left, (a.Height - num2) / 2f + num2 + Top);
                array[3] = new PointF(0.865f * a.Width + Left, (a.Height - num2) / 2f + num2 + Top);
                graphicsPath.AddLine(array[0], array[1]);
                graphicsPath.StartFigure();
                graphicsPath.AddLine(array[2], array[3]);
                graphicsPath.StartFigure();
                return graphicsPath;
            }
            // When both lengths are zero, one line at mid-height is traced out and back and
            // closed, giving a zero-area figure.
            if (num == 0f && num2 == 0f)
            {
                array[0] = new PointF(0.135f * a.Width + Left, a.Height / 2f + Top);
                array[1] = new PointF(0.865f * a.Width + Left, a.Height / 2f + Top);
                graphicsPath.AddLine(array[0], array[1]);
                graphicsPath.AddLine(array[1], array[0]);
                graphicsPath.CloseFigure();
            }
            else
            {
                // The two bars plus the gap have a total height of 2·num + num2, and this top edge
                // centres that stack. Example: with a 200 by 100 box and the defaults, num =
                // 24.562 and num2 = 11.76. The first bar spans y 19.56 to 44.12 and the second
                // spans 55.88 to 80.44, with x from 27 to 173.
                array[0] = new PointF(0.135f * a.Width + Left, (a.Height - 2f * num - num2) / 2f + Top);
                array[1] = new PointF(0.865f * a.Width + Left, (a.Height - 2f * num - num2) / 2f + Top);
                array[2] = new PointF(0.865f * a.Width + Left, (a.Height - 2f * num - num2) / 2f + num + Top);
                array[3] = new PointF(0.135f * a.Width + Left, (a.Height - 2f * num - num2) / 2f + num + Top);
                array[4] = new PointF(0.135f * a.Width + Left, (a.Height - 2f * num - num2) / 2f + num + num2 + Top);
                array[5] = new PointF(0.865f * a.Width + Left, (a.Height - 2f * num - num2) / 2f + num + num2 + Top);
                array[6] = new PointF(0.865f * a.Width + Left, (a.Height - 2f * num - num2) / 2f + num + num2 + num + Top);
                array[7] = new PointF(0.135f * a.Width + Left, (a.Height - 2f * num - num2) / 2f + num + num2 + num + Top);
                graphicsPath.AddLine(array[0], array[1]);
                graphicsPath.AddLine(array[1], array[2]);
                graphicsPath.AddLine(array[2], array[3]);
                graphicsPath.AddLine(array[3], array[0]);
                // StartFigure separates the first rectangle from the second, so each bar is its
                // own closed figure.
                graphicsPath.StartFigure();
                graphicsPath.AddLine(array[4], array[5]);
                graphicsPath.AddLine(array[5], array[6]);
                graphicsPath.AddLine(array[6], array[7]);
                graphicsPath.AddLine(array[7], array[4]);
                graphicsPath.CloseFigure();
            }
            return graphicsPath;
        }
    }
}
