using System;
using System.Drawing;

namespace Shapes.DoubleBrace
{
    
    /// <summary>
    /// Border whose left and right sides each bulge outward at mid-height, built from
    /// quarter-circle arcs.
    /// </summary>
    internal class DoubleBraceShape : EngineCore.ShapeBase
    {
        
        internal DoubleBraceShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : 
                base(context, left, top, style)
        {
        }

        
        /// <summary>
        /// Draws the fill, then the outline, then the label, so the label stays on top.
        /// </summary>
        internal override void DrawBorder()
        {
            float adjustment = 0;
            float left = ShapeContext.GetLeft();
            float top = ShapeContext.GetTop();
            System.Drawing.RectangleF widthBounds = default(System.Drawing.RectangleF);
            float width = 0;
            System.Drawing.RectangleF heightBounds = default(System.Drawing.RectangleF);
            float height = 0;
            System.Drawing.Pen pen = default(System.Drawing.Pen);
            float radius = 0;
            System.Drawing.Drawing2D.GraphicsPath fillPath = default;
            System.Drawing.Brush brush = default;
            System.Drawing.Drawing2D.GraphicsPath outlinePath = default;
            adjustment = 0;
            if (ShapeContext.AdjustmentValues is object)
            {
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    // The adjustment is in hundred-thousandths of the shorter side. The default of
                    // 8333 gives a radius of about 8.3% of the shorter side.
                    adjustment = System.Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]);
                }
                else
                {
                    adjustment = 8333f;
                }
            }
            else
            {
                adjustment = 8333f;
            }

            widthBounds = ShapeContext.GetBounds();
            width = widthBounds.Width;
            heightBounds = ShapeContext.GetBounds();
            height = heightBounds.Height;
            pen = Annotations.Rendering.AnnotationRenderer.CreatePen(ShapeContext.GetLineFormat());
            // For a 120 x 60 box with the default, radius = 8333 * 60 / 100000, which is about 5.
            radius = adjustment * (width > height ? height : width) / 100000f;
            if (!ShapeContext.GetFillStyle().Hidden)
            {
                fillPath = new System.Drawing.Drawing2D.GraphicsPath();
                // The eight arcs go clockwise from the top right. The middle two on each side are
                // centred on the box edge at mid-height, which draws the outward bulge.
                fillPath.AddArc(left + width - 3 * radius, top, 2 * radius, 2 * radius, 270f, 90f);
                fillPath.AddArc(left + width - radius, top + height / 2.0F - 2 * radius, 2 * radius, 2 * radius, 180f, -90f);
                fillPath.AddArc(left + width - radius, top + height / 2.0F, 2 * radius, 2 * radius, 270f, -90f);
                fillPath.AddArc(left + width - 3 * radius, top + height - 2 * radius, 2 * radius, 2 * radius, 0f, 90f);
                fillPath.AddArc(left + radius, top + height - 2 * radius, 2 * radius, 2 * radius, 90f, 90f);
                // The left-side arcs start at left - radius, so the bulge reaches one radius past
                // the left edge; the right side does the same.
                fillPath.AddArc(left - radius, top + height / 2.0F, 2 * radius, 2 * radius, 0f, -90f);
                fillPath.AddArc(left - radius, top + height / 2.0F - 2 * radius, 2 * radius, 2 * radius, 90f, -90f);
                fillPath.AddArc(left + radius, top, 2 * radius, 2 * radius, 180f, 90f);
                fillPath.CloseFigure();
                brush = Annotations.Rendering.AnnotationRenderer.CreatePathBrush(ShapeContext.GetFillStyle(), fillPath);
                GraphicsCanvas.FillPath(brush, fillPath);
            }

            if (!ShapeContext.GetLineFormat().HasNoLine())
            {
                outlinePath = new System.Drawing.Drawing2D.GraphicsPath();
                outlinePath.StartFigure();
                outlinePath.AddArc(left + width - 3 * radius, top, 2 * radius, 2 * radius, 270f, 90f);
                outlinePath.AddArc(left + width - radius, top + height / 2.0F - 2 * radius, 2 * radius, 2 * radius, 180f, -90f);
                outlinePath.AddArc(left + width - radius, top + height / 2.0F, 2 * radius, 2 * radius, 270f, -90f);
                outlinePath.AddArc(left + width - 3 * radius, top + height - 2 * radius, 2 * radius, 2 * radius, 0f, 90f);
                // The outline uses separate figures for the right and left halves, and none is
                // closed, so no straight joining lines are stroked across the top or bottom.
                outlinePath.StartFigure();
                outlinePath.AddArc(left + radius, top + height - 2 * radius, 2 * radius, 2 * radius, 90f, 90f);
                outlinePath.AddArc(left - radius, top + height / 2.0F, 2 * radius, 2 * radius, 0f, -90f);
                outlinePath.AddArc(left - radius, top + height / 2.0F - 2 * radius, 2 * radius, 2 * radius, 90f, -90f);
                outlinePath.AddArc(left + radius, top, 2 * radius, 2 * radius, 180f, 90f);
                outlinePath.StartFigure();
                GraphicsCanvas.DrawPath(pen, outlinePath);
            }

            // The base label drawing runs after the border so text is painted over the fill.
            base.DrawContent();
        }
    }
}
