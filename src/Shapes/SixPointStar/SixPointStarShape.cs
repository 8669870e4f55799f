namespace Shapes.SixPointStar
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using RenderTargets;
    using Angles;
    using EngineCore;
    using Styling4;

    /// <summary>
    /// 六芒星形状适配器
    /// </summary>
    internal class SixPointStarShape : ShapeBase
    {
        internal SixPointStarShape(RenderContext context, float x, float y, ShapeStyle style)
            : base(context, x, y, style)
        {
        }

        /// <summary>
        /// Six-pointed star with tips at -30 + k*60 degrees and notches at k*60 degrees.
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF bounds)
        {
            float left = bounds.X;
            float top = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;
            float innerSize;

            // 内凹深度：有调整值时按调整值计算，否则使用默认比例 28868/100000
            float baseSize = width > height ? Math.Min(width, height) : Math.Max(width, height);
            // Adjustment units are 1/100000 of the base size, which always equals the height. The
            // default is 28868.
            if (ShapeContext.AdjustmentValues != null && ShapeContext.AdjustmentValues.Values.Count > 0)
            {
                innerSize = baseSize * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f;
            }
            else
            {
                innerSize = baseSize * 28868f / 100000f;
            }

            // 放大宽度，使左右顶点落在原矩形的边上
            width = (float)(width / Math.Cos(AngleMath.DegreesToRadians(30d)));
            // With the default and height 100, innerSize is 28.868, margin is 21.132 and
            // innerHeight is 57.736.
            float margin = height / 2f - innerSize;
            float innerHeight = height - 2f * margin;
            float innerWidth = innerHeight * width / height;
            left = (float)(left - width * (1d - Math.Cos(AngleMath.DegreesToRadians(30d))) / 2d);

            GraphicsPath graphicsPath = new GraphicsPath();
            PointF[] points = new PointF[3];
            float centerX = left + width / 2f;
            float centerY = top + height / 2f;

            // Points are computed tip, next tip, notch, but they are added in path order tip,
            // notch, next tip. All values are truncated to integers.
            for (int k = 0; k < 6; k++)
            {
                // 外侧顶点
                points[0] = new PointF((int)(centerX + Math.Cos(AngleMath.DegreesToRadians(-30 + k * 60)) * width / 2d),
                                       (int)(centerY - Math.Sin(AngleMath.DegreesToRadians(-30 + k * 60)) * height / 2d));

                // 下一个外侧顶点
                points[2] = new PointF((int)(centerX + Math.Cos(AngleMath.DegreesToRadians(-30 + (k + 1) * 60)) * width / 2d),
                                       (int)(centerY - Math.Sin(AngleMath.DegreesToRadians(-30 + (k + 1) * 60)) * height / 2d));

                // 内侧顶点
                points[1] = new PointF((int)(centerX + Math.Cos(AngleMath.DegreesToRadians(k * 60)) * innerWidth / 2d),
                                       (int)(centerY - Math.Sin(AngleMath.DegreesToRadians(k * 60)) * innerHeight / 2d));

                graphicsPath.AddLine(points[0], points[1]);
                graphicsPath.AddLine(points[1], points[2]);
            }

            return graphicsPath;
        }
    }
}
