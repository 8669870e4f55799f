/*
 * Builds the outline of one horizontal bar that spans 13.5% to 86.5% of the width and is centred
 * vertically. CreatePath takes the bar thickness from the first style adjustment value, scaled by
 * the smaller side and divided by 100000. A default fraction is used when the value is absent. A
 * thickness of zero or less produces a single open line instead of a closed rectangle.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;
using RenderTargets;

namespace SingleBarShapes
{
    internal class SingleBarShape : ShapeBase
    {
        internal SingleBarShape(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
        }

        /// <summary>
        /// Only the width and height of a are used; the path is positioned at Left and Top.
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF a)
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            PointF[] array = new PointF[12];
            float num = 0f;
            if (Style.ShapeAdjustments != null)
            {
                if (Style.ShapeAdjustments.rAXN0u5Ep.Count > 0)
                {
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
            // A zero or negative thickness falls back to one line at mid-height, so the shape
            // never has a negative height.
            if (num <= 0f)
            {
                array[0] = new PointF(0.135f * a.Width + Left, a.Height / 2f + Top);
                array[2] = new PointF(0.865f * a.Width + Left, a.Height / 2f + Top);
                graphicsPath.AddLine(array[0], array[2]);
                graphicsPath.StartFigure();
                return graphicsPath;
            }
            // The rectangle's top sits (height − num)/2 below Top, which centres the bar. Example:
            // a 200 by 100 box with the default gives num = 24.153, y from 37.92 to 62.08, and x
            // from 27 to 173.
            array[0] = new PointF(0.135f * a.Width + Left, (a.Height - num) / 2f + Top);
            array[5] = new PointF(0.865f * a.Width + Left, (a.Height - num) / 2f + Top);
            array[6] = new PointF(0.865f * a.Width + Left, (a.Height - num) / 2f + num + Top);
            array[11] = new PointF(0.135f * a.Width + Left, (a.Height - num) / 2f + num + Top);
            graphicsPath.AddLine(array[0], array[5]);
            graphicsPath.AddLine(array[5], array[6]);
            graphicsPath.AddLine(array[6], array[11]);
            graphicsPath.AddLine(array[11], array[0]);
            graphicsPath.CloseFigure();
            return graphicsPath;
        }
    }
}
