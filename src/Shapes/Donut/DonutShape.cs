/*
 * Builds a ring from two ellipses in one path. The outer ellipse fills the shape's bounds, and the
 * inner one is the same box inset on every side by a hole ratio times the shorter side.
 */
using System;
using System.Drawing;

namespace Shapes.Donut
{
    
    internal class DonutShape : EngineCore.ShapeBase
    {
        
        internal DonutShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : 
                base(context, left, top, style)
        {
        }

        
        /// <summary>
        /// The size comes from GetBounds() and not from the bounds parameter, which is not read
        /// here.
        /// </summary>
        internal override System.Drawing.Drawing2D.GraphicsPath CreatePath(System.Drawing.RectangleF bounds)
        {
            float left = default;
            float top = default;
            float width = default;
            float height = default;
            float holeRatio = default;
            System.Drawing.RectangleF widthBounds = default(System.Drawing.RectangleF);
            System.Drawing.RectangleF heightBounds = default(System.Drawing.RectangleF);
            left = Left;
            top = Top;
            widthBounds = ShapeContext.GetBounds();
            width = widthBounds.Width;
            heightBounds = ShapeContext.GetBounds();
            height = heightBounds.Height;
            holeRatio = 0;
            // The ratio is the first adjustment value over 100000; it falls back to 0.25 when the
            // adjustment list is missing or empty.
            if (ShapeContext.AdjustmentValues is object)
            {
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    holeRatio = System.Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f;
                }
                else
                {
                    holeRatio = 0.25F;
                }
            }
            else
            {
                holeRatio = 0.25F;
            }

            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.RectangleF ellipseBounds = new System.Drawing.RectangleF(left, top, width, height);
            path.AddEllipse(ellipseBounds);
            float minSide = width > height ? height : width;
            // The same inset is used on all four sides: a 200 by 100 box with ratio 0.25 is inset
            // by 25, which leaves an inner ellipse of 150 by 50.
            ellipseBounds.Inflate(-holeRatio * minSide, -holeRatio * minSide);
            // Under GraphicsPath's default Alternate fill mode, the area inside both ellipses
            // counts as outside the path, and that forms the hole.
            path.AddEllipse(ellipseBounds);
            return path;
        }
    }
}
