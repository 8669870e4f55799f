/*
 * Builds a diamond whose four vertices sit at the midpoints of the bounding box's sides. Its label
 * goes in a smaller box at the centre, which is trimmed for the border line, the alignment padding
 * and the text margins before the base renderer draws the label.
 */
using System.Drawing;

namespace Shapes.Diamond
{
    internal class DiamondShape : EngineCore.ShapeBase
    {
        
        internal DiamondShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : 
                base(context, left, top, style)
        {
        }

        
        /// <summary>
        /// Only the width and height of bounds are read; the position comes from Left and
        /// Top, so those must already hold the shape's left and top.
        /// </summary>
        internal override System.Drawing.Drawing2D.GraphicsPath CreatePath(System.Drawing.RectangleF bounds)
        {
            System.Drawing.Drawing2D.GraphicsPath path = default;
            System.Drawing.PointF[] points = default;
            path = new System.Drawing.Drawing2D.GraphicsPath();
            points = new System.Drawing.PointF[4];
            // Vertices run clockwise from the top: an 80 by 40 box at Left 10, Top 5 gives (50,5),
            // (90,25), (50,45) and (10,25).
            points[0] = new System.Drawing.PointF(bounds.Width / 2.0F + Left, Top);
            points[1] = new System.Drawing.PointF(bounds.Width + Left, bounds.Height / 2.0F + Top);
            points[2] = new System.Drawing.PointF(bounds.Width / 2.0F + Left, bounds.Height + Top);
            points[3] = new System.Drawing.PointF(Left, bounds.Height / 2.0F + Top);
            path.AddLine(points[0], points[1]);
            path.AddLine(points[1], points[2]);
            path.AddLine(points[2], points[3]);
            path.AddLine(points[3], points[0]);
            path.CloseFigure();
            return path;
        }

        
        /// <summary>
        /// The label box covers the middle 40 percent of the bounds on each axis, starting 30
        /// percent in: a 100 by 60 box at (10,20) gives a box at (40,38) sized 40 by 24.
        /// </summary>
        internal override void DrawContent()
        {
            System.Drawing.RectangleF textBounds = default(System.Drawing.RectangleF);
            textBounds = new System.Drawing.RectangleF(ShapeContext.GetBounds().X + ShapeContext.GetBounds().Width * 0.3F, ShapeContext.GetBounds().Y + ShapeContext.GetBounds().Height * 0.3F, ShapeContext.GetBounds().Width * 0.4F, ShapeContext.GetBounds().Height * 0.4F);
            // Half the line width comes off each side, so a 4-unit line shrinks the 40 by 24 box
            // to 36 by 20, starting at (42,40).
            if (!ShapeContext.GetLineFormat().HasNoLine())
            {
                textBounds.Inflate(-(ShapeContext.GetLineFormat().GetLineWidth() / 2.0F), -(ShapeContext.GetLineFormat().GetLineWidth() / 2.0F));
            }

            // Left alignments move the box right by a quarter of the font size without changing
            // its width, so the right edge moves as well; right alignments narrow the box by the
            // same amount instead.
            float padding = Annotations.Rendering.AnnotationRenderer.GetFontQuarterSize(ShapeContext.GetFont());
            if (ShapeContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.MiddleLeft || ShapeContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.BottomLeft)
            {
                textBounds.X += padding;
            }
            else if (ShapeContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.TopRight || ShapeContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.MiddleRight)
            {
                textBounds.Width -= padding;
            }

            // The margins only shift the box right and down; its width and height stay as they
            // are.
            textBounds.X += ShapeContext.GetTextMargins().GetLeft();
            textBounds.Y += ShapeContext.GetTextMargins().GetTop();
            Annotations.Rendering.AnnotationRenderer.DrawLabel(GraphicsCanvas, ShapeContext, textBounds, ShapeContext.GetText(), ShapeContext.GetTextDirection(), ShapeContext.GetFont(), ShapeContext.GetTextColor(), ShapeContext.GetHorizontalAlignment(), ShapeContext.GetVerticalAlignment());
        }
    }
}
