/*
 * Paints three stacked outlines and then the label. The front outline has a wavy bottom drawn with
 * a Bezier, and each outline behind it shows as an inverted L strip one step further up and right.
 * PaintBackground computes the step sizes, fills all three outlines, strokes them, then calls
 * PaintContent, which reuses the steps to keep the text clear of the strips. PaintBackground draws
 * only when feature flag 12884 is enabled; PaintContent does nothing when flag 12888 is enabled.
 */
namespace App.Shapes.Tagged
{
    internal class TaggedLabelShape : EngineCore.ShapeBase
    {
        /// <summary>
        /// Horizontal step between outlines, 0.074 of the bounds' width. It is written only by
        /// PaintBackground and read by PaintContent, so it stays 0 until PaintBackground has run
        /// with its flag enabled.
        /// </summary>
        private float tagOffsetX;
        /// <summary>
        /// Vertical step, 0.092 of the bounds' height, with the same lifetime as tagOffsetX; 200 by
        /// 100 bounds give steps of 14.8 and 9.2.
        /// </summary>
        private float tagOffsetY;

        internal TaggedLabelShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : base(context, left, top, style)
        {
            Runtime3.Bootstrap.Initialize();
        }

        internal override void PaintBackground()
        {
            if (Resources2.FeatureFlags.IsEnabled(12884))
            {
                tagOffsetX = 0.074f * Style.GetBounds().Width;
                tagOffsetY = 0.092f * Style.GetBounds().Height;
                System.Drawing.Drawing2D.SmoothingMode previousMode = Canvas.GetSmoothingMode();
                Canvas.SetSmoothingMode(System.Drawing.Drawing2D.SmoothingMode.AntiAlias);
                // The front outline starts two vertical steps below Top and is two horizontal
                // steps narrower, which leaves room above and to its right for the strips. For 200
                // by 100 bounds it sits at (Left, Top+18.4) and measures 170.4 by 81.6.
                System.Drawing.RectangleF rrect = new System.Drawing.RectangleF(Left, Top + 2f * tagOffsetY, Style.GetBounds().Width - 2f * tagOffsetX, Style.GetBounds().Height - 2f * tagOffsetY);
                System.Drawing.Pen pen = Annotations.Rendering.AnnotationRenderer.CreatePen(Style.GetLine());
                System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
                graphicsPath.AddRectangle(rrect);
                // One brush, built from a path over rrect, is reused for all three fills.
                System.Drawing.Brush brush = Annotations.Rendering.AnnotationRenderer.CreatePathBrush(Style.GetFill(), graphicsPath);
                if (!Style.GetFill().IsEmpty())
                {
                    System.Drawing.Drawing2D.GraphicsPath graphicsPath2 = new System.Drawing.Drawing2D.GraphicsPath();
                    System.Drawing.PointF[] array = new System.Drawing.PointF[4];
                    array[0] = new System.Drawing.PointF(rrect.X, rrect.Y);
                    array[1] = new System.Drawing.PointF(rrect.X + rrect.Width, rrect.Y);
                    array[2] = new System.Drawing.PointF(rrect.X + rrect.Width, rrect.Y + 0.8f * rrect.Height);
                    array[3] = new System.Drawing.PointF(rrect.X, rrect.Y + 0.93f * rrect.Height);
                    // Both control points sit at rrect's horizontal center, at 0.8 and 1.13 of its
                    // height. This pulls the curve from the right side (0.8 down) into a wave
                    // ending on the left side at 0.93 down; for height 81.6 those are 65.3, 92.2
                    // and 75.9.
                    System.Drawing.PointF pt = new System.Drawing.PointF(rrect.X + rrect.Width / 2f, rrect.Y + rrect.Height * 1.13f);
                    System.Drawing.PointF pt2 = new System.Drawing.PointF(rrect.X + rrect.Width / 2f, rrect.Y + 0.8f * rrect.Height);
                    graphicsPath2.AddLine(array[0], array[1]);
                    graphicsPath2.AddLine(array[1], array[2]);
                    graphicsPath2.AddBezier(array[2], pt2, pt, array[3]);
                    graphicsPath2.AddLine(array[3], array[0]);
                    graphicsPath2.CloseFigure();
                    Canvas.FillPath(brush, graphicsPath2);
                    System.Drawing.Drawing2D.GraphicsPath graphicsPath3 = new System.Drawing.Drawing2D.GraphicsPath();
                    // Middle strip, one step up and right of the front outline: a band one
                    // vertical step tall along the top, from Left+step, and a band one horizontal
                    // step wide down the right side to 0.66 of the style height below its top.
                    System.Drawing.PointF[] points = new System.Drawing.PointF[6]
                    {
                        new System.Drawing.PointF(Left + tagOffsetX, Top + 2f * tagOffsetY),
                        new System.Drawing.PointF(Left + tagOffsetX, Top + tagOffsetY),
                        new System.Drawing.PointF(Left + Style.GetWidth() - tagOffsetX, Top + tagOffsetY),
                        new System.Drawing.PointF(Left + Style.GetWidth() - tagOffsetX, Top + tagOffsetY + 0.66f * Style.GetHeight()),
                        new System.Drawing.PointF(Left + Style.GetWidth() - 2f * tagOffsetX, Top + tagOffsetY + 0.66f * Style.GetHeight()),
                        new System.Drawing.PointF(Left + Style.GetWidth() - 2f * tagOffsetX, Top + 2f * tagOffsetY)
                    };
                    graphicsPath3.AddPolygon(points);
                    Canvas.FillPath(brush, graphicsPath3);
                    System.Drawing.Drawing2D.GraphicsPath graphicsPath4 = new System.Drawing.Drawing2D.GraphicsPath();
                    // Rear strip: the same L shifted one more step right and up, reaching Top and
                    // Left plus the style width.
                    System.Drawing.PointF[] points2 = new System.Drawing.PointF[6]
                    {
                        new System.Drawing.PointF(Left + 2f * tagOffsetX, Top + tagOffsetY),
                        new System.Drawing.PointF(Left + 2f * tagOffsetX, Top),
                        new System.Drawing.PointF(Left + Style.GetWidth(), Top),
                        new System.Drawing.PointF(Left + Style.GetWidth(), Top + 0.66f * Style.GetHeight()),
                        new System.Drawing.PointF(Left + Style.GetWidth() - tagOffsetX, Top + 0.66f * Style.GetHeight()),
                        new System.Drawing.PointF(Left + Style.GetWidth() - tagOffsetX, Top + tagOffsetY)
                    };
                    graphicsPath4.AddPolygon(points2);
                    Canvas.FillPath(brush, graphicsPath4);
                }
                // All fills run before any stroke, so no fill covers a line. The stroke block
                // repeats the fill geometry point for point, so a shape change has to be made in
                // both blocks or the outlines will drift off the fills.
                if (!Style.GetLine().IsEmpty())
                {
                    System.Drawing.Drawing2D.GraphicsPath graphicsPath5 = new System.Drawing.Drawing2D.GraphicsPath();
                    System.Drawing.PointF[] array2 = new System.Drawing.PointF[4];
                    array2[0] = new System.Drawing.PointF(rrect.X, rrect.Y);
                    array2[1] = new System.Drawing.PointF(rrect.X + rrect.Width, rrect.Y);
                    array2[2] = new System.Drawing.PointF(rrect.X + rrect.Width, rrect.Y + 0.8f * rrect.Height);
                    array2[3] = new System.Drawing.PointF(rrect.X, rrect.Y + 0.93f * rrect.Height);
                    System.Drawing.PointF pt5 = new System.Drawing.PointF(rrect.X + rrect.Width / 2f, rrect.Y + rrect.Height * 1.13f);
                    System.Drawing.PointF pt6 = new System.Drawing.PointF(rrect.X + rrect.Width / 2f, rrect.Y + 0.8f * rrect.Height);
                    graphicsPath5.AddLine(array2[0], array2[1]);
                    graphicsPath5.AddLine(array2[1], array2[2]);
                    graphicsPath5.AddBezier(array2[2], pt6, pt5, array2[3]);
                    graphicsPath5.AddLine(array2[3], array2[0]);
                    graphicsPath5.CloseFigure();
                    Canvas.DrawPath(pen, graphicsPath5);
                    System.Drawing.Drawing2D.GraphicsPath graphicsPath6 = new System.Drawing.Drawing2D.GraphicsPath();
                    System.Drawing.PointF[] points3 = new System.Drawing.PointF[6]
                    {
                        new System.Drawing.PointF(Left + tagOffsetX, Top + 2f * tagOffsetY),
                        new System.Drawing.PointF(Left + tagOffsetX, Top + tagOffsetY),
                        new System.Drawing.PointF(Left + Style.GetWidth() - tagOffsetX, Top + tagOffsetY),
                        new System.Drawing.PointF(Left + Style.GetWidth() - tagOffsetX, Top + tagOffsetY + 0.66f * Style.GetHeight()),
                        new System.Drawing.PointF(Left + Style.GetWidth() - 2f * tagOffsetX, Top + tagOffsetY + 0.66f * Style.GetHeight()),
                        new System.Drawing.PointF(Left + Style.GetWidth() - 2f * tagOffsetX, Top + 2f * tagOffsetY)
                    };
                    graphicsPath6.AddPolygon(points3);
                    Canvas.DrawPath(pen, graphicsPath6);
                    System.Drawing.Drawing2D.GraphicsPath graphicsPath7 = new System.Drawing.Drawing2D.GraphicsPath();
                    System.Drawing.PointF[] points4 = new System.Drawing.PointF[6]
                    {
                        new System.Drawing.PointF(Left + 2f * tagOffsetX, Top + tagOffsetY),
                        new System.Drawing.PointF(Left + 2f * tagOffsetX, Top),
                        new System.Drawing.PointF(Left + Style.GetWidth(), Top),
                        new System.Drawing.PointF(Left + Style.GetWidth(), Top + 0.66f * Style.GetHeight()),
                        new System.Drawing.PointF(Left + Style.GetWidth() - tagOffsetX, Top + 0.66f * Style.GetHeight()),
                        new System.Drawing.PointF(Left + Style.GetWidth() - tagOffsetX, Top + tagOffsetY)
                    };
                    graphicsPath7.AddPolygon(points4);
                    Canvas.DrawPath(pen, graphicsPath7);
                }
                // PaintContent runs before the smoothing mode is restored, so the label is drawn
                // anti-aliased.
                PaintContent();
                Canvas.SetSmoothingMode(previousMode);
            }
        }

        /// <summary>
        /// Shrinks the style bounds by the stroke, the alignment padding, the margin and the strip
        /// steps, then passes the result to AnnotationRenderer.DrawLabel.
        /// </summary>
        internal override void PaintContent()
        {
            if (!Resources2.FeatureFlags.IsEnabled(12888))
            {
                System.Drawing.RectangleF layout = Style.GetBounds();
                if (!Style.GetLine().IsEmpty())
                {
                    // Inflating by minus half the thickness moves every edge inward: thickness 2
                    // shifts X and Y by 1 and cuts width and height by 2.
                    layout.Inflate(0f - Style.GetLine().GetThickness() / 2f, 0f - Style.GetLine().GetThickness() / 2f);
                }
                float num = Annotations.Rendering.AnnotationRenderer.GetFontQuarterSize(Style.GetFont());
                // Alignment values 7 and 9 move the box right by num, while 0 and 8 narrow it from
                // the right by num; any other value leaves it unchanged.
                if (Style.GetHorizontalAlignment() == (ShapeKind.LabelAlignment)7 || Style.GetHorizontalAlignment() == (ShapeKind.LabelAlignment)9)
                {
                    layout.X += num;
                }
                else if (Style.GetHorizontalAlignment() == (ShapeKind.LabelAlignment)0 || Style.GetHorizontalAlignment() == (ShapeKind.LabelAlignment)8)
                {
                    layout.Width -= num;
                }
                layout.X += (float)Style.GetMargin().GetLeft();
                // Beyond the top margin, the text drops two vertical steps to clear the strips.
                // Height is left as is, so the bottom edge moves down by the same amount.
                layout.Y += (float)Style.GetMargin().GetTop() + tagOffsetY * 2f;
                // Width loses three horizontal steps. With bounds width 200, a 2-unit line and no
                // padding, it becomes 198 - 44.4 = 153.6.
                layout.Width -= tagOffsetX * 3f;
                // A box shorter than the font height is grown to that height around its old
                // center. For example, height 10 with font height 16 moves Y up by 3 and sets the
                // height to 16.
                if ((double)layout.Height < (double)Style.GetFont().Height)
                {
                    float num2 = (Style.GetFont().Height - layout.Height) / 2f;
                    layout = new System.Drawing.RectangleF(layout.X, layout.Y - num2, layout.Width, Style.GetFont().Height);
                }
                Annotations.Rendering.AnnotationRenderer.DrawLabel(Canvas, Style, layout, Style.GetText(), Style.GetTextFormat(), Style.GetFont(), Style.GetTextColor(), Style.GetHorizontalAlignment(), Style.GetVerticalAlignment());
            }
        }
    }
}
