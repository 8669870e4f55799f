using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;

namespace Shapes.HomePlate
{
    // 五边形
    internal class PentagonShape : ShapeBase
    {
        // 构造函数
        internal PentagonShape(RenderTargets.RenderContext context, float left, float top, ShapeStyle style) : base(context, left, top, style)
        {
        }

        /// <summary>
        /// Returns a five-point outline with a point at the right, or at the left for Horizontal
        /// and Both. The tip length is a fraction of the shorter side, and the default is half of
        /// it.
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF bounds)
        {
            // 从参数中分析出构造图形需要的一些变量
            float left = bounds.X;
            float top = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;

            float tipLength = 0f;
            float minVal = Math.Min(width, height); // 选出长宽之中较小的一个

            if (ShapeContext.AdjustmentValues != null)   // 读取调整值
            {
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    // The adjustment is in units of 1/100000. Example: 25000 on a 200 × 100 box
                    // gives 100 * 0.25 = 25.
                    tipLength = minVal * (Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) /
                                        100000f);
                }
                else
                {
                    tipLength = minVal * 0.5f;
                }
            }
            else
            {
                tipLength = minVal * 0.5f;
            }

            // 计算路径的坐标点

            GraphicsPath graphicsPath = new GraphicsPath();
            PointF[] points = new PointF[5];

            switch (ShapeContext.PresetType)
            {
                case FlipMode.None:
                case FlipMode.Vertical:

                    points[0] = new PointF(left, top);
                    points[1] = new PointF(left           + width - tipLength, top);
                    points[2] = new PointF(left           + width , top   + height / 2f);
                    points[3] = new PointF(left           + width - tipLength, top + height);
                    points[4] = new PointF(left, top      + height);

                    // Vertical draws the same outline as None.
                    graphicsPath.AddPolygon(points);
                    break;
                case FlipMode.Horizontal:
                case FlipMode.Both:
                    points[0] = new PointF(left + width, top);
                    points[1] = new PointF(left + tipLength, top);
                    points[2] = new PointF(left, top + height / 2f);
                    points[3] = new PointF(left + tipLength, top + height);
                    points[4] = new PointF(left + width, top + height);
                    // This builds the same closed outline as a polygon, but from five separate
                    // line segments. The last segment returns to points[0].
                    graphicsPath.AddLine(points[0], points[1]);
                    graphicsPath.AddLine(points[1], points[2]);
                    graphicsPath.AddLine(points[2], points[3]);
                    graphicsPath.AddLine(points[3], points[4]);
                    graphicsPath.AddLine(points[4], points[0]);
                    break;
            }

            return graphicsPath;
        }
    }
}
