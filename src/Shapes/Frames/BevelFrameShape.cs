/*
 * Draws a beveled frame as five quadrilaterals: a trapezoid along each edge plus an inner
 * rectangle, all filled with one brush and outlined with one pen. The bevel depth comes from the
 * first adjustment value, taken as a fraction of the width and height.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Shapes.Frames
{
    internal class BevelFrameShape : EngineCore.ShapeBase
    {
        internal BevelFrameShape(RenderTargets.RenderContext context, float offsetX, float offsetY,
                    Styling4.ShapeStyle
                        style) : base(context, offsetX, offsetY, style) => Runtime3.Bootstrap.Initialize();

        internal override void Draw()
        {
            // Drawing is skipped entirely when Resources2.FeatureFlags.iew(12360) returns true.
            if (Resources2.FeatureFlags.iew(12360)) {
                return;
            }

            GraphicsCanvas.GetSmoothingMode();
            GraphicsCanvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            var x1 = Left;
            var y  = Top;
            var width=ShapeContext.GetBounds().Width;
            var height=ShapeContext.GetBounds().Height;
            var num  = 0f;
            var rectangle = new RectangleF(x1, y, width, height);
            var graphicsPath = new GraphicsPath();
            graphicsPath.AddRectangle(rectangle);
            // The brush is created from the path of the whole outer rectangle and reused for all
            // five polygons.
            var brush = Annotations.Rendering.AnnotationRenderer.CreatePathBrush(ShapeContext.GetFillStyle(), graphicsPath);
            var pen = Annotations.Rendering.AnnotationRenderer.CreatePen(ShapeContext.GetLineFormat());
            if (ShapeContext.AdjustmentValues != null && ShapeContext.AdjustmentValues.Values.Count > 0) {
                // Dividing by 100000 gives a fraction, so 14000 becomes 0.14; with no values, 0.14
                // is used.
                num = Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f;
            } else {
                num = 0.14f;
            } 

            var pointF = new PointF(x1, y);
            var pointF2 = new PointF(x1 + width, y);
            var pointF3 = new PointF(x1 + width, y + height);
            var pointF4 = new PointF(x1, y + height);
            // Points five to eight are the inner corners, inset by num times the width and height:
            // a 200 by 100 frame with num 0.14 puts the inner top-left corner at (x1 + 28, y +
            // 14), and at num 0.5 all four inner corners collapse to the centre.
            var pointF5 = new PointF(x1 + num * width, y + num * height);
            var pointF6 = new PointF(x1 + (1f - num) * width, y + num * height);
            var pointF7 = new PointF(x1 + (1f - num) * width, y + (1f - num) * height);
            var pointF8 = new PointF(x1 + num * width, y + (1f - num) * height);
            // The first four arrays are the top, right, bottom and left bevels, each joining an
            // outer edge to its inner edge; array5 is the inner face.
            var array = new[] { pointF, pointF2, pointF6, pointF5 };
            var array2 = new[] { pointF2, pointF3, pointF7, pointF6 };
            var array3 = new[] { pointF3, pointF4, pointF8, pointF7 };
            var array4 = new[] { pointF4, pointF, pointF5, pointF8 };
            var array5 = new[] { pointF5, pointF6, pointF7, pointF8 };
            if (!ShapeContext.GetFillStyle().Hidden)
            {
                GraphicsCanvas.FillPolygon(brush, array);
                GraphicsCanvas.FillPolygon(brush, array2);
                GraphicsCanvas.FillPolygon(brush, array3);
                GraphicsCanvas.FillPolygon(brush, array4);
                GraphicsCanvas.FillPolygon(brush, array5);
            }

            if (!ShapeContext.GetLineFormat().HasNoLine())
            {
                GraphicsCanvas.DrawPolygon(pen, array);
                GraphicsCanvas.DrawPolygon(pen, array2);
                GraphicsCanvas.DrawPolygon(pen, array3);
                GraphicsCanvas.DrawPolygon(pen, array4);
                GraphicsCanvas.DrawPolygon(pen, array5);
            }

            base.DrawStyleText();
        }
    }
}
