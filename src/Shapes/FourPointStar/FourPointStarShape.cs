namespace Shapes.FourPointStar
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using RenderTargets;
    using Angles;
    using EngineCore;
    using Styling4;

    /// <summary>
    /// 四角星形状适配器
    /// </summary>
    internal class FourPointStarShape : ShapeBase
    {
        internal FourPointStarShape(RenderContext context, float x, float y, ShapeStyle style)
            : base(context, x, y, style)
        {
        }

        /// <summary>
        /// Four-pointed star. Outer tips touch the middle of each side of the bounds, and inner
        /// corners lie on the diagonals.
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF bounds)
        {
            float left = bounds.X;
            float top = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;
            float innerSize;

            // 内凹深度：有调整值时按调整值计算，否则使用默认比例 13542/100000
            float baseSize = width > height ? Math.Min(width, height) : Math.Max(width, height);
            // The first adjustment value is in 1/100000 units of the base size. Without one, the
            // default 13542 is used.
            if (ShapeContext.AdjustmentValues != null && ShapeContext.AdjustmentValues.Values.Count > 0)
            {
                innerSize = baseSize * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f;
            }
            else
            {
                innerSize = baseSize * 13542f / 100000f;
            }

            // Both branches of the ternary pick the height as the base size, so innerSize is a
            // distance from the centre. Example: height 100 with the default gives innerSize
            // 13.542, margin 36.458 and innerHeight 27.084.
            float margin = height / 2f - innerSize;
            float innerHeight = height - 2f * margin;
            // The inner ellipse keeps the outer aspect ratio.
            float innerWidth = innerHeight * width / height;

            GraphicsPath graphicsPath = new GraphicsPath();
            PointF[] points = new PointF[3];
            float centerX = left + width / 2f;
            float centerY = top + height / 2f;

            // Each pass adds tip, notch and next tip. The last tip of one pass repeats the first
            // tip of the next, and the fourth pass returns to angle 0. The path is left open, with
            // no CloseFigure call.
            for (int k = 0; k < 4; k++)
            {
                // 外侧顶点
                points[0] = new PointF((float)(centerX + Math.Cos(AngleMath.DegreesToRadians(k * 90)) * width / 2d),
                                       (float)(centerY - Math.Sin(AngleMath.DegreesToRadians(k * 90)) * height / 2d));

                // 内侧顶点，偏移 45 度
                points[1] = new PointF((float)(centerX + Math.Cos(AngleMath.DegreesToRadians(45 + k * 90)) * innerWidth / 2d),
                                       (float)(centerY - Math.Sin(AngleMath.DegreesToRadians(45 + k * 90)) * innerHeight / 2d));

                // 下一个外侧顶点
                points[2] = new PointF((float)(centerX + Math.Cos(AngleMath.DegreesToRadians((k + 1) * 90)) * width / 2d),
                                       (float)(centerY - Math.Sin(AngleMath.DegreesToRadians((k + 1) * 90)) * height / 2d));

                graphicsPath.AddLine(points[0], points[1]);
                graphicsPath.AddLine(points[1], points[2]);
            }

            return graphicsPath;
        }
    }
}
