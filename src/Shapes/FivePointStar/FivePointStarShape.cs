namespace Shapes.FivePointStar
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using RenderTargets;
    using Angles;
    using EngineCore;
    using Styling4;

    /// <summary>
    /// 五芒星形状适配器
    /// </summary>
    internal class FivePointStarShape : ShapeBase
    {
        internal FivePointStarShape(RenderContext context, float x, float y, ShapeStyle style)
            : base(context, x, y, style)
        {
        }

        /// <summary>
        /// Five-pointed star with tips at 18 + k*72 degrees, stretched so the tips reach the
        /// original rectangle.
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF bounds)
        {
            float left = bounds.X;
            float top = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;
            float innerSize;

            // 内凹深度：有调整值时按调整值计算，否则使用默认比例 20040/100000
            float baseSize = width > height ? Math.Min(width, height) : Math.Max(width, height);
            // Adjustment units are 1/100000 of the base size, which is always the height. The
            // default is 20040.
            if (ShapeContext.AdjustmentValues != null && ShapeContext.AdjustmentValues.Values.Count > 0)
            {
                innerSize = baseSize * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f;
            }
            else
            {
                innerSize = baseSize * 20040f / 100000f;
            }

            // 放大外接尺寸，使五个顶点落在原矩形的边上
            height = (float)(2f * height / (1d + Math.Sin(AngleMath.DegreesToRadians(54d))));
            width = (float)(width / Math.Cos(AngleMath.DegreesToRadians(18d)));
            // The original height is used here, not the enlarged one.
            float margin = bounds.Height / 2f - innerSize;

            float innerHeight = height - 2f * margin;
            float innerWidth = innerHeight * width / height;
            // Shifts left by half the extra width so the 18° tips line up with the original left
            // and right edges.
            left = (float)(left - width * (1d - Math.Cos(AngleMath.DegreesToRadians(18d))) / 2d);

            GraphicsPath graphicsPath = new GraphicsPath();
            PointF[] points = new PointF[3];
            float centerX = left + width / 2f;
            float centerY = top + height / 2f;

            // Only preset values 1 to 4 produce points. Any other value returns an empty path.
            switch (ShapeContext.PresetType)
            {
                // The flipped form mirrors every y about the enlarged box, so the star points
                // down.
                case 2:
                case 3:
                    // 倒置的五角星
                    for (int k = 0; k < 5; k++)
                    {
                        // Coordinates are truncated to whole pixels, so small stars can lose up to
                        // one unit per vertex.
                        points[0] = new PointF((int)(centerX + Math.Cos(AngleMath.DegreesToRadians(18 + k * 72)) * width / 2d),
                                               (int)(top + height - (height / 2f - Math.Sin(AngleMath.DegreesToRadians(18 + k * 72)) * height / 2d)));
                        points[1] = new PointF((int)(centerX + Math.Cos(AngleMath.DegreesToRadians(54 + k * 72)) * innerWidth / 2d),
                                               (int)(top + height - (height / 2f - Math.Sin(AngleMath.DegreesToRadians(54 + k * 72)) * innerHeight / 2d)));
                        points[2] = new PointF((int)(centerX + Math.Cos(AngleMath.DegreesToRadians(18 + (k + 1) * 72)) * width / 2d),
                                               (int)(top + height - (height / 2f - Math.Sin(AngleMath.DegreesToRadians(18 + (k + 1) * 72)) * height / 2d)));
                        graphicsPath.AddLine(points[0], points[1]);
                        graphicsPath.AddLine(points[1], points[2]);
                    }
                    break;
                case 1:
                case 4:
                    for (int k = 0; k < 5; k++)
                    {
                        points[0] = new PointF((int)(centerX + Math.Cos(AngleMath.DegreesToRadians(18 + k * 72)) * width / 2d),
                                               (int)(centerY - Math.Sin(AngleMath.DegreesToRadians(18 + k * 72)) * height / 2d));
                        points[1] = new PointF((int)(centerX + Math.Cos(AngleMath.DegreesToRadians(54 + k * 72)) * innerWidth / 2d),
                                               (int)(centerY - Math.Sin(AngleMath.DegreesToRadians(54 + k * 72)) * innerHeight / 2d));
                        points[2] = new PointF((int)(centerX + Math.Cos(AngleMath.DegreesToRadians(18 + (k + 1) * 72)) * width / 2d),
                                               (int)(centerY - Math.Sin(AngleMath.DegreesToRadians(18 + (k + 1) * 72)) * height / 2d));
                        graphicsPath.AddLine(points[0], points[1]);
                        graphicsPath.AddLine(points[1], points[2]);
                    }
                    break;
            }

            return graphicsPath;
        }
    }
}
