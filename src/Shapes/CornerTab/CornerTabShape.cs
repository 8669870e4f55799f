/*
 * Draws a rectangle with one corner cut off on the diagonal and a small triangular fold over that
 * cut, with PresetType 1 to 4 picking the bottom-right, top-right, top-left or bottom-left corner.
 * DrawBorder takes the first adjustment value divided by 100000, or 0.17 by default, and
 * multiplies it by the shorter side to size the cut. It builds a five-point outline and a
 * three-point fold, fills both with one brush and strokes both with one pen. It then hands over to
 * the base class's DrawContent. Antialiasing is on throughout, and the earlier smoothing mode is
 * put back at the end.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Shapes.CornerTab
{
    
    internal class CornerTabShape : EngineCore.ShapeBase
    {
        
        internal CornerTabShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : 
                base(context, left, top, style)
        {
        }

        
        /// <summary>
        /// Only the width and height are read from GetBounds(); the position comes from Left and
        /// Top, so they must already hold the shape's top-left corner.
        /// </summary>
        internal override void DrawBorder()
        {
            float left = Left;
            float top = Top;
            System.Drawing.RectangleF widthBounds = ShapeContext.GetBounds();
            float width = widthBounds.Width;
            System.Drawing.RectangleF heightBounds = ShapeContext.GetBounds();
            float height = heightBounds.Height;
            float foldRatio = 0;
            // The ratio is the first adjustment value over 100000, so 17000 gives 0.17; a missing
            // adjustment list and an empty one both fall back to 0.17.
            if (ShapeContext.AdjustmentValues is object)
            {
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    foldRatio = System.Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f;
                }
                else
                {
                    foldRatio = 0.17F;
                }
            }
            else
            {
                foldRatio = 0.17F;
            }

            System.Drawing.RectangleF bounds = new System.Drawing.RectangleF(left, top, width, height);
            System.Drawing.Pen pen = Annotations.Rendering.AnnotationRenderer.CreatePen(ShapeContext.GetLineFormat());
            // The cut is scaled by the shorter side: a 200 by 100 shape with ratio 0.17 gets
            // foldSize 0.17 × 100 = 17.
            float foldSize = foldRatio * (width > height ? height : width);
            // The current mode is saved here and restored only after DrawContent, so the label is
            // also drawn with antialiasing.
            System.Drawing.Drawing2D.SmoothingMode previousMode = GraphicsCanvas.GetSmoothingMode();
            GraphicsCanvas.SetSmoothingMode(System.Drawing.Drawing2D.SmoothingMode.AntiAlias);
            {
                System.Drawing.PointF[] outline = new System.Drawing.PointF[5];
                System.Drawing.PointF[] fold = new System.Drawing.PointF[3];
                System.Drawing.PointF point1, point2, point3, point4, point5, foldTip;
                switch (ShapeContext.PresetType)
                {
                    // Bottom-right cut: with left 0, top 0, size 200 by 100 and foldSize 17, the
                    // outline runs (0,0), (200,0), (200,83), (183,100), (0,100), and the fold tip
                    // sits 0.8 × 17 = 13.6 in from the corner on both axes, at (186.4,86.4).
                    case 1:
                        {
                            point1 = new System.Drawing.PointF(left, top);
                            point2 = new System.Drawing.PointF(left + width, top);
                            point3 = new System.Drawing.PointF(left + width, top + height - foldSize);
                            point4 = new System.Drawing.PointF(left + width - foldSize, top + height);
                            point5 = new System.Drawing.PointF(left, top + height);
                            foldTip = new System.Drawing.PointF(left + width - 0.8F * foldSize, top + height - 0.8F * foldSize);
                            outline[0] = point1;
                            outline[1] = point2;
                            outline[2] = point3;
                            outline[3] = point4;
                            outline[4] = point5;
                            fold[0] = point3;
                            fold[1] = point4;
                            fold[2] = foldTip;
                            break;
                        }

                    // Top-right cut: the corner between point2 and point3 is removed, and the fold
                    // tip lies 0.8 × foldSize to the left of and below that corner.
                    case 2:
                        {
                            point1 = new System.Drawing.PointF(left, top);
                            point2 = new System.Drawing.PointF(left + width - foldSize, top);
                            point3 = new System.Drawing.PointF(left + width, top + foldSize);
                            point4 = new System.Drawing.PointF(left + width, top + height);
                            point5 = new System.Drawing.PointF(left, top + height);
                            foldTip = new System.Drawing.PointF(left + width - 0.8F * foldSize, top + 0.8F * foldSize);
                            outline[0] = point1;
                            outline[1] = point2;
                            outline[2] = point3;
                            outline[3] = point4;
                            outline[4] = point5;
                            fold[0] = point2;
                            fold[1] = point3;
                            fold[2] = foldTip;
                            break;
                        }

                    // Top-left cut: the outline starts on the top edge at left + foldSize and ends
                    // on the left edge at top + foldSize, so the cut is the closing side from
                    // point5 back to point1.
                    case 3:
                        {
                            point1 = new System.Drawing.PointF(left + foldSize, top);
                            point2 = new System.Drawing.PointF(left + width, top);
                            point3 = new System.Drawing.PointF(left + width, top + height);
                            point4 = new System.Drawing.PointF(left, top + height);
                            point5 = new System.Drawing.PointF(left, top + foldSize);
                            foldTip = new System.Drawing.PointF(left + 0.8F * foldSize, top + 0.8F * foldSize);
                            outline[0] = point1;
                            outline[1] = point2;
                            outline[2] = point3;
                            outline[3] = point4;
                            outline[4] = point5;
                            fold[0] = point1;
                            fold[1] = point5;
                            fold[2] = foldTip;
                            break;
                        }

                    // Bottom-left cut: point4 and point5 bound the cut, and the fold tip is 0.8 ×
                    // foldSize to the right of and above the cut corner.
                    case 4:
                        {
                            point1 = new System.Drawing.PointF(left, top);
                            point2 = new System.Drawing.PointF(left + width, top);
                            point3 = new System.Drawing.PointF(left + width, top + height);
                            point4 = new System.Drawing.PointF(left + foldSize, top + height);
                            point5 = new System.Drawing.PointF(left, top + height - foldSize);
                            foldTip = new System.Drawing.PointF(left + 0.8F * foldSize, top + height - 0.8F * foldSize);
                            outline[0] = point1;
                            outline[1] = point2;
                            outline[2] = point3;
                            outline[3] = point4;
                            outline[4] = point5;
                            fold[0] = point4;
                            fold[1] = point5;
                            fold[2] = foldTip;
                            break;
                        }
                }

                // The brush is set up against a path covering the full bounds rectangle, not the
                // outline, and the fold is filled after the outline with the same brush.
                if (!ShapeContext.GetFillStyle().Hidden)
                {
                    System.Drawing.Drawing2D.GraphicsPath fillPath = new System.Drawing.Drawing2D.GraphicsPath();
                    fillPath.AddRectangle(bounds);
                    System.Drawing.Brush brush = Annotations.Rendering.AnnotationRenderer.CreatePathBrush(ShapeContext.GetFillStyle(), fillPath);
                    GraphicsCanvas.FillPolygon(brush, outline);
                    GraphicsCanvas.FillPolygon(brush, fold);
                }

                // Strokes come after the fills, so the fills do not cover the lines.
                if (!ShapeContext.GetLineFormat().HasNoLine())
                {
                    GraphicsCanvas.DrawPolygon(pen, outline);
                    GraphicsCanvas.DrawPolygon(pen, fold);
                }

                // The label is drawn last, on top of the filled and stroked shape.
                base.DrawContent();
                GraphicsCanvas.SetSmoothingMode(previousMode);
            }
        }
    }
}
