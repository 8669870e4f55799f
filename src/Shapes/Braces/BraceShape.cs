/*
 * Draws a curly brace that fills the shape's bounds, switching on anti-aliasing and putting the
 * previous smoothing mode back after the label. The first adjustment value sets the height of the
 * four quarter-ellipse curves, and the second sets how far down the middle tip sits. Presets 1 and
 * 2 put the tip on the left edge and the ends on the right, and presets 3 and 4 mirror this. The
 * outline strokes each curve and straight segment on its own, while the fill uses one closed path.
 */
using Annotations.Rendering;
using EngineCore;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Shapes.Braces
{
    internal class BraceShape : ShapeBase
    {
        internal BraceShape(RenderTargets.RenderContext a, float b, float c, Styling4.ShapeStyle e) : base(a, b, c, e)
        {
        }

        internal override void Draw()
        {
            float x = Left;
            float y = Top;
            RectangleF rectangleF = ShapeContext.GetBounds();
            float width = rectangleF.Width;
            rectangleF = ShapeContext.GetBounds();
            float height = rectangleF.Height;
            SmoothingMode smoothingMode = GraphicsCanvas.GetSmoothingMode();
            GraphicsCanvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            RectangleF rectangleF2 = new RectangleF(Left, Top, width, height);
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.AddRectangle(rectangleF2);
            // The brush is built for the whole bounds rectangle, not just the brace outline.
            Brush brush = AnnotationRenderer.CreatePathBrush(ShapeContext.GetFillStyle(), graphicsPath);
            Pen pen = AnnotationRenderer.CreatePen(ShapeContext.GetLineFormat());
            float num2 = 0f;
            float num3 = 0f;
            // As with the corner bracket, Values[1] is read only when the list holds it.
            if (ShapeContext.AdjustmentValues != null)
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    // Each curve spans an ellipse 2*num2 tall. For example, height 210 and a first
                    // value of 20000 give num2 of about 20, and a second value of 50000 puts the
                    // tip at num3 = 105, half way down.
                    num2 = height * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 209999.98f;
                    num3 = ShapeContext.AdjustmentValues.Values.Count > 1 ? height * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000f : 3f * height / 6f;
                }
                else
                {
                    // Without adjustment values each curve takes height/35 and the tip sits at mid
                    // height.
                    num2 = height / 35f;
                    num3 = 3f * height / 6f;
                }
            else
            {
                num2 = height / 35f;
                num3 = 3f * height / 6f;
            }
            // A PresetType outside 1 to 4 draws neither fill nor outline, but the label below is
            // still drawn.
            switch (ShapeContext.PresetType)
            {
                case 1:
                case 2:
                    if (!ShapeContext.GetFillStyle().Hidden)
                    {
                        GraphicsPath graphicsPath2 = new GraphicsPath();
                        // GDI+ angles run clockwise from the positive x axis, so 270 sweeping -90
                        // goes from the ellipse's top point (x+width, y) to its left point
                        // (x+width/2, y+num2). The spine therefore sits at mid width.
                        graphicsPath2.AddArc(x + width / 2f, y, width, 2f * num2, 270f, -90f);
                        graphicsPath2.AddLine(x + width / 2f, y + num2, x + width / 2f, y + num3 - num2);
                        // This arc and the next one meet at (x, y+num3), the tip on the left edge.
                        graphicsPath2.AddArc(x - width / 2f, y + num3 - 2f * num2, width, 2f * num2, 0f, 90f);
                        graphicsPath2.AddArc(x - width / 2f, y + num3, width, 2f * num2, 270f, 90f);
                        graphicsPath2.AddLine(x + width / 2f, y + num3 + num2, x + width / 2f, y + height - num2);
                        graphicsPath2.AddArc(x + width / 2f, y + height - 2f * num2, width, 2f * num2, 180f, -90f);
                        // CloseFigure adds a straight line from the bottom end (x+width, y+height)
                        // back to the top end, so the filled area lies between the brace and the
                        // right edge.
                        graphicsPath2.CloseFigure();
                        GraphicsCanvas.FillPath(brush, graphicsPath2);
                    }
                    if (!ShapeContext.GetLineFormat().HasNoLine())
                    {
                        // The outline draws the same six pieces separately, so the fill's closing
                        // line is never stroked.
                        GraphicsCanvas.DrawArc(pen, x + width / 2f, y, width, 2f * num2, 270f, -90f);
                        GraphicsCanvas.DrawArc(pen, x - width / 2f, y + num3 - 2f * num2, width, 2f * num2, 0f, 90f);
                        GraphicsCanvas.DrawArc(pen, x - width / 2f, y + num3, width, 2f * num2, 270f, 90f);
                        GraphicsCanvas.DrawArc(pen, x + width / 2f, y + height - 2f * num2, width, 2f * num2, 180f, -90f);
                        GraphicsCanvas.DrawLine(pen, x + width / 2f, y + num2, x + width / 2f, y + num3 - num2);
                        GraphicsCanvas.DrawLine(pen, x + width / 2f, y + num3 + num2, x + width / 2f, y + height - num2);
                    }
                    break;
                case 3:
                case 4:
                    if (!ShapeContext.GetFillStyle().Hidden)
                    {
                        GraphicsPath graphicsPath3 = new GraphicsPath();
                        // In the mirrored form the ends sit at x, and the two middle arcs meet at
                        // the tip (x+width, y+num3).
                        graphicsPath3.AddArc(x - width / 2f, y, width, 2f * num2, 270f, 90f);
                        graphicsPath3.AddLine(x + width / 2f, y + num2, x + width / 2f, y + num3 - num2);
                        graphicsPath3.AddArc(x + width / 2f, y + num3 - 2f * num2, width, 2f * num2, 180f, -90f);
                        graphicsPath3.AddArc(x + width / 2f, y + num3, width, 2f * num2, 270f, -90f);
                        graphicsPath3.AddLine(x + width / 2f, y + num3 + num2, x + width / 2f, y + height - num2);
                        graphicsPath3.AddArc(x - width / 2f, y + height - 2f * num2, width, 2f * num2, 0f, 90f);
                        graphicsPath3.CloseFigure();
                        GraphicsCanvas.FillPath(brush, graphicsPath3);
                    }
                    if (!ShapeContext.GetLineFormat().HasNoLine())
                    {
                        GraphicsCanvas.DrawArc(pen, x - width / 2f, y, width, 2f * num2, 270f, 90f);
                        GraphicsCanvas.DrawArc(pen, x + width / 2f, y + num3 - 2f * num2, width, 2f * num2, 180f, -90f);
                        GraphicsCanvas.DrawArc(pen, x + width / 2f, y + num3, width, 2f * num2, 270f, -90f);
                        GraphicsCanvas.DrawArc(pen, x - width / 2f, y + height - 2f * num2, width, 2f * num2, 0f, 90f);
                        GraphicsCanvas.DrawLine(pen, x + width / 2f, y + num2, x + width / 2f, y + num3 - num2);
                        GraphicsCanvas.DrawLine(pen, x + width / 2f, y + num3 + num2, x + width / 2f, y + height - num2);
                    }
                    break;
            }
            // The label is drawn while AntiAlias is still set, and the saved mode is restored only
            // afterwards.
            base.DrawLabel();
            GraphicsCanvas.SetSmoothingMode(smoothingMode);
        }
    }
}
