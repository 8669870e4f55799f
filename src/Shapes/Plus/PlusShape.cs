/*
 * Builds the outline of a four-way arrow: a plus-shaped cross whose four arms end in arrowheads
 * pointing up, right, down and left. The whole outline is a single 24-point polygon inside the
 * given bounds. The shaft width, head half-width and head length come from up to three adjustment
 * values, in units of 1/100000 of the shorter side. Each of the three defaults to a quarter of
 * that side.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;

namespace Shapes.Plus
{
    // 十字箭头
    internal class PlusShape : ShapeBase
    {
        // 构造函数
        internal PlusShape(RenderTargets.RenderContext context, float left, float top, ShapeStyle style) : base(context, left, top, style)
        {
        }

        internal override GraphicsPath CreatePath(RectangleF bounds)
        {
            // 从参数中分析出构造图形需要的一些变量
            float left = bounds.X;
            float top = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;

            float shaftWidth = 0f, headHalfWidth = 0f, headLength = 0f;

            // For example, 100x100 bounds with no adjustments give minVal 100, so the shaft is 25,
            // the head half-width 25 and the head length 25.
            float minVal = Math.Min(width, height); // 选出长宽中较小的一个值

            if (ShapeContext.AdjustmentValues != null) // 读取调整值
            {
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    // Values[0] is applied whenever the list has any entry; a value of 50000 means
                    // half of minVal.
                    shaftWidth    = minVal * (Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f);
                    headHalfWidth = ShapeContext.AdjustmentValues.Values.Count > 1 ? minVal * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000f : minVal * 0.25f;
                    // Values[1] and Values[2] keep their defaults when the list is too short to
                    // hold them.
                    headLength    = ShapeContext.AdjustmentValues.Values.Count > 2 ? minVal * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[2]) / 100000f : minVal * 0.25f;
                }
                else
                {
                    // An empty list falls back to the same quarter-of-minVal defaults as a missing
                    // list.
                    shaftWidth    = minVal * 0.25f;
                    headHalfWidth = minVal * 0.25f;
                    headLength    = minVal * 0.25f;
                }
            }
            else
            {
                shaftWidth    = minVal * 0.25f;
                headHalfWidth = minVal * 0.25f;
                headLength    = minVal * 0.25f;
            }

            /* 计算坐标参数 */

            float headOffset   = width / 2f - headHalfWidth;
            float headDepth    = headLength;
            float halfShaft    = shaftWidth / 2f;
            float headOverhang = headHalfWidth - shaftWidth / 2f;
            float shaftOffset  = width / 2f - halfShaft;

            GraphicsPath graphicsPath = new GraphicsPath();

            PointF[] points = new PointF[24];

            // Points trace clockwise from the left corner of the upward head's base. Each arm adds
            // its two head-base corners, its tip, and the shaft corners where it meets the next
            // arm. In the example, the top head runs from (25,25) to the tip (50,0) to (75,25).
            points[0]  = new PointF(left + headOffset, top + headDepth);
            points[1]  = new PointF(left + width / 2f, top);
            points[2]  = new PointF(left + width - headOffset, top + headDepth);
            points[3]  = new PointF(left + width - shaftOffset, top + headDepth);
            points[4]  = new PointF(left + width - shaftOffset, top + height / 2f - halfShaft);
            points[5]  = new PointF(left + width - headDepth, top + height / 2f - halfShaft);
            // The right head extends halfShaft plus headOverhang, which equals headHalfWidth,
            // above and below the vertical centre. In the example it spans y 25 to 75, with the
            // tip at (100,50).
            points[6]  = new PointF(left + width - headDepth, top + height / 2f - halfShaft - headOverhang);
            points[7]  = new PointF(left + width, top + height / 2f);
            points[8]  = new PointF(left + width - headDepth, top + height / 2f + halfShaft + headOverhang);
            points[9]  = new PointF(left + width - headDepth, top + height / 2f + halfShaft);
            points[10] = new PointF(left + width - shaftOffset, top + height / 2f + halfShaft);
            points[11] = new PointF(left + width - shaftOffset, top + height - headDepth);
            points[12] = new PointF(left + width - headOffset, top + height - headDepth);
            points[13] = new PointF(left + width / 2f, top + height);
            points[14] = new PointF(left + headOffset, top + height - headDepth);
            // headOffset plus headOverhang equals width/2 minus halfShaft, the same as shaftOffset
            // measured from the left. This makes the left edge of the vertical shaft mirror its
            // right edge.
            points[15] = new PointF(left + headOffset + headOverhang, top + height - headDepth);
            points[16] = new PointF(left + headOffset + headOverhang, top + height / 2f + halfShaft);
            points[17] = new PointF(left + headDepth, top + height / 2f + halfShaft);
            points[18] = new PointF(left + headDepth, top + height / 2f + halfShaft + headOverhang);
            points[19] = new PointF(left + 0f, top + height / 2f);
            points[20] = new PointF(left + headDepth, top + height / 2f - halfShaft - headOverhang);
            points[21] = new PointF(left + headDepth, top + height / 2f - halfShaft);
            points[22] = new PointF(left + headOffset + headOverhang, top + height / 2f - halfShaft);
            points[23] = new PointF(left + headOffset + headOverhang, top + headDepth);

            // 添加多边形
            graphicsPath.AddPolygon(points);

            return graphicsPath;
        }
    }
}
