using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;

namespace Shapes.NotchedRightArrow
{
    // 燕尾形右箭头
    internal class NotchedRightArrowShape : ShapeBase
    {
        // 构造函数
        internal NotchedRightArrowShape(RenderTargets.RenderContext context, float left, float top, ShapeStyle style)
            : base(context, left, top, style)
        {
        }

        /// <summary>
        /// Returns an eight-point outline: a right-pointing arrow whose tail has a V notch cut into
        /// it. Only the Horizontal and Both flip modes mirror it; Vertical draws the same outline
        /// as None.
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF bounds)
        {
            // 从参数中分析出构造图形需要的一些变量
            float left   = bounds.X;
            float top    = bounds.Y;
            float width  = bounds.Width;
            float height = bounds.Height;

            float shaftHeight = 0f;
            float headLength  = 0f;

            float minVal = Math.Min(width, height);   // 选出长宽之中较小的一个

            if (ShapeContext.AdjustmentValues != null)       // 读取调整值
            {
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    if (height > width)
                    {
                        // When the shape is taller than wide, the adjustment is divided by
                        // width/height. This makes the shaft a fraction of the full height, not of
                        // the width. Example: width 100, height 200, value 50000 gives 100 *
                        // (50000 / 50000) = 100, which is half the height.
                        shaftHeight = minVal * (Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) /
                                        (100000f * width / height));
                    }
                    else
                    {
                        shaftHeight = minVal * (Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) /
                                        100000f);
                    }

                    // A list holding just one entry keeps the default head length.
                    headLength = ShapeContext.AdjustmentValues.Values.Count > 1 ? minVal * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) /
                                   100000f : minVal * 0.5f;
                }
                else
                {
                    if (height > width)
                    {
                        // This is the default 50000 run through the same tall-shape scaling as
                        // above, so the shaft is still half the height.
                        shaftHeight = minVal * (50000f / (100000f * width / height));
                    }
                    else
                    {
                        shaftHeight = minVal * 0.5f;
                    }

                    headLength = minVal * 0.5f;
                }
            }
            else
            {
                if (height > width)
                {
                    shaftHeight = minVal * (50000f / (100000f * width / height));
                }
                else
                {
                    shaftHeight = minVal * 0.5f;
                }

                headLength = minVal * 0.5f;
            }

            /* 计算路径的坐标点 */

            GraphicsPath graphicsPath = new GraphicsPath();  // 箭头的路径
            float shaftTop = (height - shaftHeight) / 2f;
            // The notch depth scales headLength by the shaft's half-height over the half-height of
            // the whole shape. Example: height 100, shaftHeight 50, headLength 50 gives shaftTop
            // 25 and notchDepth 25 / 50 * 50 = 25.
            float notchDepth = shaftHeight / 2f / (shaftTop + shaftHeight / 2f) * headLength;
            PointF[] points = new PointF[8];

            switch (ShapeContext.PresetType)
            {
                case FlipMode.None:
                case FlipMode.Vertical:
                    points[0] = new PointF(left,                       top + shaftTop);
                    points[1] = new PointF(left + width - headLength,  top + shaftTop);
                    points[2] = new PointF(left + width - headLength,  top);
                    points[3] = new PointF(left + width,               top + height / 2f);
                    points[4] = new PointF(left + width - headLength,  top + height);
                    points[5] = new PointF(left + width - headLength,  top + height - shaftTop);
                    points[6] = new PointF(left,                       top + height - shaftTop);
                    // This is the notch point, on the shaft centre line, and the polygon closes
                    // from it back to points[0].
                    points[7] = new PointF(left + notchDepth,          top + shaftTop + shaftHeight / 2f);
                    break;
                case FlipMode.Horizontal:
                case FlipMode.Both:
                    // This is the mirrored outline: x becomes left + width - x, and the notch
                    // moves to the right edge.
                    points[0] = new PointF(left + width,               top + shaftTop);
                    points[1] = new PointF(left + headLength,          top + shaftTop);
                    points[2] = new PointF(left + headLength,          top);
                    points[3] = new PointF(left,                       top + height / 2f);
                    points[4] = new PointF(left + headLength,          top + height);
                    points[5] = new PointF(left + headLength,          top + height - shaftTop);
                    points[6] = new PointF(left + width,               top + height - shaftTop);
                    points[7] = new PointF(left + width - notchDepth,  top + shaftTop + shaftHeight / 2f);
                    break;
            }

            // 添加多边形
            graphicsPath.AddPolygon(points);

            return graphicsPath;
        }
    }
}
