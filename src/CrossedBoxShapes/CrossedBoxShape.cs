/*
 * Draws an ellipse that fills the shape's bounds, with an X of two crossing lines inside it. Draw
 * saves the smoothing mode from oKdpnQj6d and switches to anti-aliasing. It then fills the ellipse
 * and strokes its outline, and the outline step also draws both diagonals. It draws the style text
 * and restores the saved mode last.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;
using RenderTargets;
using Angles;
using Annotations.Rendering;

namespace CrossedBoxShapes
{
    internal class CrossedBoxShape : ShapeBase
    {
        internal CrossedBoxShape(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
        }

        internal override void Draw()
        {
            SmoothingMode smoothingMode = oKdpnQj6d.GetSmoothingMode();
            oKdpnQj6d.SetSmoothingMode(SmoothingMode.AntiAlias);
            float num = Left;
            float num2 = Top;
            RectangleF rectangleF = Style.GetBounds();
            float width = rectangleF.Width;
            RectangleF rectangleF2 = Style.GetBounds();
            float height = rectangleF2.Height;
            // Position comes from Left and Top, and size comes from the style bounds. The fill,
            // outline and diagonals all share this rectangle.
            RectangleF rectangleF3 = new RectangleF(num, num2, width, height);
            Pen pen = AnnotationRenderer.CreatePen(Style.GetLineFormat());
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.AddRectangle(rectangleF3);
            // The brush is built for a rectangular path, but it is used to fill the ellipse
            // inscribed in that same rectangle.
            Brush brush = AnnotationRenderer.CreatePathBrush(Style.GetFillStyle(), graphicsPath);
            // The fill and the outline are each skipped on their own when their style reports it
            // hidden, so a shape can be outline-only or fill-only.
            if (!Style.GetFillStyle().Hidden)
            {
                oKdpnQj6d.FillEllipse(brush, rectangleF3);
            }
            if (!Style.GetLineFormat().HasNoLine())
            {
                oKdpnQj6d.DrawEllipse(pen, num, num2, width, height);
                // Each endpoint is the centre plus a half-width cosine and minus a half-height
                // sine, so the endpoints lie on the ellipse and y grows downward. Example: a 100
                // by 60 box at (0,0) has its centre at (50,30). At 45° the point is (85.36, 8.79),
                // and at 225° it is (14.64, 51.21).
                oKdpnQj6d.DrawLine(pen, num + width / 2f + (float)((double)(width / 2f) * Math.Cos(AngleMath.DegreesToRadians(45.0))), num2 + height / 2f - (float)((double)(height / 2f) * Math.Sin(AngleMath.DegreesToRadians(45.0))), num + width / 2f + (float)((double)(width / 2f) * Math.Cos(AngleMath.DegreesToRadians(225.0))), num2 + height / 2f - (float)((double)(height / 2f) * Math.Sin(AngleMath.DegreesToRadians(225.0))));
                // The second diagonal uses 135° and 315°. Together with the first it forms the X,
                // which meets at the centre.
                oKdpnQj6d.DrawLine(pen, num + width / 2f + (float)((double)(width / 2f) * Math.Cos(AngleMath.DegreesToRadians(135.0))), num2 + height / 2f - (float)((double)(height / 2f) * Math.Sin(AngleMath.DegreesToRadians(135.0))), num + width / 2f + (float)((double)(width / 2f) * Math.Cos(AngleMath.DegreesToRadians(315.0))), num2 + height / 2f - (float)((double)(height / 2f) * Math.Sin(AngleMath.DegreesToRadians(315.0))));
            }
            base.DrawStyleText();
            // Restoring here returns oKdpnQj6d to the mode it had before this shape drew, so later
            // drawing is unaffected.
            oKdpnQj6d.SetSmoothingMode(smoothingMode);
        }
    }
}
