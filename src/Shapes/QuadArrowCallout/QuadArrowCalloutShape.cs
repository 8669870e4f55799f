using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;

namespace Shapes.QuadArrowCallout
{
    // 带方框的十字箭头
    internal class QuadArrowCalloutShape : ShapeBase
    {
        // 构造函数
        internal QuadArrowCalloutShape(RenderTargets.RenderContext context, float left, float top, ShapeStyle style) : base(context, left, top, style)
        {
        }

        /// <summary>
        /// Returns a 32-point outline: four arrows pointing out from a centred box, traced
        /// clockwise from the left tip. The result does not depend on PresetType.
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF bounds)
        {
            GraphicsPath graphicsPath = new GraphicsPath();

            float shaftWidth    = 0f;
            float headHalfWidth = 0f;
            float headLength    = 0f;
            float boxHeight     = 0f;
            float boxWidth      = 0f;

            PointF[] points = new PointF[32];

            float minVal = Math.Min(bounds.Width, bounds.Height); // 选出长宽中较小的一个值

            if (ShapeContext.AdjustmentValues != null)   // 读取调整值
            {
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    // Values[1] through Values[3] keep their defaults when the list is too short
                    // to hold them.
                    shaftWidth    = minVal * (Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f);
                    headHalfWidth = minVal * (ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) : 18515f) / 100000f;
                    headLength    = minVal * (ShapeContext.AdjustmentValues.Values.Count > 2 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[2]) : 18515f) / 100000f;
                    // The box scales with each side separately, while the shaft and heads scale
                    // with the shorter side. This keeps the box's aspect ratio equal to the
                    // bounds.
                    boxHeight     = bounds.Height * (ShapeContext.AdjustmentValues.Values.Count > 3 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[3]) : 48123f) / 100000f;
                    boxWidth      = bounds.Width * (ShapeContext.AdjustmentValues.Values.Count > 3 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[3]) : 48123f) / 100000f;
                }
                else
                {
                    // The default is the same ratio, 18515/100000, written as a decimal.
                    shaftWidth    = minVal * 0.18515f;
                    headHalfWidth = minVal * 18515f / 100000f;
                    headLength    = minVal * 18515f / 100000f;
                    boxHeight     = bounds.Height * 48123f / 100000f;
                    boxWidth      = bounds.Width * 48123f / 100000f;
                }
            }
            else
            {
                shaftWidth    = minVal * 0.18515f;
                headHalfWidth = minVal * 18515f / 100000f;
                headLength    = minVal * 18515f / 100000f;
                boxHeight     = bounds.Height * 48123f / 100000f;
                boxWidth      = bounds.Width * 48123f / 100000f;
            }

            /* 计算图形路径的坐标参数 */

            points[0] = new PointF(bounds.X,            bounds.Y + bounds.Height / 2f);
            points[1] = new PointF(bounds.X + headLength, bounds.Y + bounds.Height / 2f - headHalfWidth);
            points[2] = new PointF(bounds.X + headLength, bounds.Y + bounds.Height / 2f - shaftWidth / 2f);
            // This is the left edge of the box, centred: (Width - boxWidth) / 2 in from bounds.X.
            points[3] = new PointF(bounds.X + (bounds.Width - boxWidth) / 2f, bounds.Y + bounds.Height / 2f - shaftWidth / 2f);
            points[4] = new PointF(bounds.X + (bounds.Width - boxWidth) / 2f, bounds.Y + (bounds.Height - boxHeight) / 2f);
            points[5] = new PointF(bounds.X + bounds.Width / 2f - shaftWidth / 2f, bounds.Y + (bounds.Height - boxHeight) / 2f);
            points[6] = new PointF(bounds.X + bounds.Width / 2f - shaftWidth / 2f, bounds.Y + headLength);
            // Half the head width is measured each side of the vertical centre line, so the top
            // head is 2 * headHalfWidth wide.
            points[7] = new PointF(bounds.X + (bounds.Width - 2f * headHalfWidth) / 2f, bounds.Y + headLength);
            points[8] = new PointF(bounds.X + bounds.Width / 2f, bounds.Y);
            points[9] = new PointF(bounds.X + bounds.Width / 2f + headHalfWidth, bounds.Y + headLength);
            points[10] = new PointF(bounds.X + bounds.Width / 2f + shaftWidth / 2f, bounds.Y + headLength);
            points[11] = new PointF(bounds.X + bounds.Width / 2f + shaftWidth / 2f, bounds.Y + (bounds.Height - boxHeight) / 2f);
            // This is the right edge of the box, the mirror of (Width - boxWidth) / 2 measured
            // from the right side.
            points[12] = new PointF(bounds.X + (bounds.Width - (bounds.Width - boxWidth) / 2f), bounds.Y + (bounds.Height - boxHeight) / 2f);
            points[13] = new PointF(bounds.X + (bounds.Width - (bounds.Width - boxWidth) / 2f), bounds.Y + bounds.Height / 2f - shaftWidth / 2f);
            points[14] = new PointF(bounds.X + bounds.Width - headLength, bounds.Y + bounds.Height / 2f - shaftWidth / 2f);
            points[15] = new PointF(bounds.X + bounds.Width - headLength, bounds.Y + bounds.Height / 2f - headHalfWidth);
            points[16] = new PointF(bounds.X + bounds.Width, bounds.Y + bounds.Height / 2f);
            points[17] = new PointF(bounds.X + bounds.Width - headLength, bounds.Y + bounds.Height / 2f + headHalfWidth);
            points[18] = new PointF(bounds.X + bounds.Width - headLength, bounds.Y + bounds.Height / 2f + shaftWidth / 2f);
            points[19] = new PointF(bounds.X + (bounds.Width - (bounds.Width - boxWidth) / 2f), bounds.Y + bounds.Height / 2f + shaftWidth / 2f);
            points[20] = new PointF(bounds.X + (bounds.Width - (bounds.Width - boxWidth) / 2f), bounds.Y + (bounds.Height - boxHeight) / 2f + boxHeight);
            points[21] = new PointF(bounds.X + bounds.Width / 2f + shaftWidth / 2f, bounds.Y + (bounds.Height - boxHeight) / 2f + boxHeight);
            points[22] = new PointF(bounds.X + bounds.Width / 2f + shaftWidth / 2f, bounds.Y + bounds.Height - headLength);
            points[23] = new PointF(bounds.X + bounds.Width / 2f + headHalfWidth, bounds.Y + bounds.Height - headLength);
            points[24] = new PointF(bounds.X + bounds.Width / 2f, bounds.Y + bounds.Height);
            points[25] = new PointF(bounds.X + (bounds.Width - 2f * headHalfWidth) / 2f, bounds.Y + bounds.Height - headLength);
            points[26] = new PointF(bounds.X + bounds.Width / 2f - shaftWidth / 2f, bounds.Y + bounds.Height - headLength);
            points[27] = new PointF(bounds.X + bounds.Width / 2f - shaftWidth / 2f, bounds.Y + (bounds.Height - boxHeight) / 2f + boxHeight);
            points[28] = new PointF(bounds.X + (bounds.Width - boxWidth) / 2f, bounds.Y + (bounds.Height - boxHeight) / 2f + boxHeight);
            points[29] = new PointF(bounds.X + (bounds.Width - boxWidth) / 2f, bounds.Y + bounds.Height / 2f + shaftWidth / 2f);
            points[30] = new PointF(bounds.X + headLength, bounds.Y + bounds.Height / 2f + shaftWidth / 2f);
            points[31] = new PointF(bounds.X + headLength, bounds.Y + bounds.Height / 2f + headHalfWidth);

            // 添加多边形
            graphicsPath.AddPolygon(points);

            return graphicsPath;
        }
    }
}
