using System;
using System.Drawing;

namespace Shapes.DoubleBracket
{
    
    /// <summary>
    /// Border with rounded ends, or just the two vertical sides when the radius is zero or below.
    /// </summary>
    internal class DoubleBracketShape : EngineCore.ShapeBase
    {
        
        internal DoubleBracketShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : 
                base(context, left, top, style)
        {
        }

        
        internal override void DrawBorder()
        {
            // The old smoothing mode is saved and set back at the end, so the antialiasing used
            // for the arcs does not carry over to later drawing.
            System.Drawing.Drawing2D.SmoothingMode previousMode = GraphicsCanvas.GetSmoothingMode();
            GraphicsCanvas.SetSmoothingMode(System.Drawing.Drawing2D.SmoothingMode.AntiAlias);
            System.Drawing.Pen pen = Annotations.Rendering.AnnotationRenderer.CreatePen(ShapeContext.GetLineFormat());
            {
                if (!ShapeContext.GetFillStyle().Hidden)
                {
                    System.Drawing.Drawing2D.GraphicsPath fillPath = new System.Drawing.Drawing2D.GraphicsPath();
                    System.Drawing.PointF[] points = new System.Drawing.PointF[4];
                    float radius = 0;
                    System.Drawing.SizeF cornerSize = default;
                    System.Drawing.PointF cornerOrigin = default;
                    System.Drawing.RectangleF cornerBounds = default;
                    if (ShapeContext.AdjustmentValues is object)
                    {
                        if (ShapeContext.AdjustmentValues.Values.Count > 0)
                        {
                            // The adjustment is a fraction of the height in hundred-thousandths;
                            // with none, 0.24 of the height is used. For a height of 50 the
                            // default radius is 12.
                            radius = ShapeContext.GetBounds().Height * System.Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f;
                        }
                        else
                        {
                            radius = ShapeContext.GetBounds().Height * 0.24F;
                        }
                    }
                    else
                    {
                        radius = ShapeContext.GetBounds().Height * 0.24F;
                    }

                    // With no rounding, the path holds just the left and right vertical lines as
                    // two separate open figures.
                    if (radius <= 0)
                    {
                        points[0] = new System.Drawing.PointF(Left, Top);
                        points[1] = new System.Drawing.PointF(Left, ShapeContext.GetBounds().Height + Top);
                        points[2] = new System.Drawing.PointF(ShapeContext.GetBounds().Width + Left, Top);
                        points[3] = new System.Drawing.PointF(ShapeContext.GetBounds().Width + Left, ShapeContext.GetBounds().Height + Top);
                        fillPath.AddLine(points[0], points[1]);
                        fillPath.StartFigure();
                        fillPath.AddLine(points[2], points[3]);
                    }
                    else
                    {
                        float diameter = radius * 2;
                        cornerSize = new System.Drawing.SizeF(diameter, diameter);
                        cornerOrigin = new System.Drawing.PointF(Left, Top);
                        cornerBounds = new System.Drawing.RectangleF(cornerOrigin, cornerSize);
                        // The corner box moves clockwise through top right, bottom right, bottom
                        // left and top left, using GetBounds() edges. The outline below uses
                        // Left and Top offsets instead.
                        cornerBounds.X = ShapeContext.GetBounds().Right - diameter;
                        fillPath.AddArc(cornerBounds, 270f, 90f);
                        cornerBounds.Y = ShapeContext.GetBounds().Bottom - diameter;
                        fillPath.AddArc(cornerBounds, 0f, 90f);
                        cornerBounds.X = ShapeContext.GetBounds().Left;
                        fillPath.AddArc(cornerBounds, 90f, 90f);
                        cornerBounds.Y = ShapeContext.GetBounds().Top;
                        fillPath.AddArc(cornerBounds, 180f, 90f);
                        // Closing the figure joins the four corner arcs with straight top, bottom
                        // and side edges for the fill.
                        fillPath.CloseFigure();
                    }

                    System.Drawing.Brush brush = Annotations.Rendering.AnnotationRenderer.CreatePathBrush(ShapeContext.GetFillStyle(), fillPath);
                    GraphicsCanvas.FillPath(brush, fillPath);
                }

                if (!ShapeContext.GetLineFormat().HasNoLine())
                {
                    System.Drawing.Drawing2D.GraphicsPath outlinePath = new System.Drawing.Drawing2D.GraphicsPath();
                    System.Drawing.PointF[] outlinePoints = new System.Drawing.PointF[4];
                    float outlineRadius = 0;
                    System.Drawing.SizeF outlineCornerSize = default;
                    System.Drawing.PointF outlineCornerOrigin = default;
                    System.Drawing.RectangleF outlineCornerBounds = default;
                    // The radius is worked out again for the outline with the same rule and
                    // default as the fill.
                    if (ShapeContext.AdjustmentValues is object && ShapeContext.AdjustmentValues.Values.Count > 0)
                    {
                        outlineRadius = ShapeContext.GetBounds().Height * System.Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f;
                    }
                    else
                    {
                        outlineRadius = ShapeContext.GetBounds().Height * 0.24F;
                    }

                    if (outlineRadius <= 0)
                    {
                        outlinePoints[0] = new System.Drawing.PointF(Left, Top);
                        outlinePoints[1] = new System.Drawing.PointF(Left, ShapeContext.GetBounds().Height + Top);
                        outlinePoints[2] = new System.Drawing.PointF(ShapeContext.GetBounds().Width + Left, Top);
                        outlinePoints[3] = new System.Drawing.PointF(ShapeContext.GetBounds().Width + Left, ShapeContext.GetBounds().Height + Top);
                        outlinePath.AddLine(outlinePoints[0], outlinePoints[1]);
                        outlinePath.StartFigure();
                        outlinePath.AddLine(outlinePoints[2], outlinePoints[3]);
                    }
                    else
                    {
                        float outlineDiameter = outlineRadius * 2;
                        outlineCornerSize = new System.Drawing.SizeF(outlineDiameter, outlineDiameter);
                        outlineCornerOrigin = new System.Drawing.PointF(Left, Top);
                        outlineCornerBounds = new System.Drawing.RectangleF(outlineCornerOrigin, outlineCornerSize);
                        outlineCornerBounds.X = ShapeContext.GetBounds().Width - outlineDiameter + Left;
                        outlinePath.AddArc(outlineCornerBounds, 270f, 90f);
                        outlineCornerBounds.Y = ShapeContext.GetBounds().Height - outlineDiameter + Top;
                        outlinePath.AddArc(outlineCornerBounds, 0f, 90f);
                        // The outline is split into right and left figures, and neither is closed,
                        // so only the rounded sides are stroked and no top or bottom line joins
                        // them.
                        outlinePath.StartFigure();
                        outlineCornerBounds.X = Left;
                        outlinePath.AddArc(outlineCornerBounds, 90f, 90f);
                        outlineCornerBounds.Y = Top;
                        outlinePath.AddArc(outlineCornerBounds, 180f, 90f);
                        outlinePath.StartFigure();
                    }

                    GraphicsCanvas.DrawPath(pen, outlinePath);
                }

                // The label is drawn before the smoothing mode is set back, so the text is also
                // drawn with antialiasing.
                base.DrawContent();
                GraphicsCanvas.SetSmoothingMode(previousMode);
            }
        }
    }
}
