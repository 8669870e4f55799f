/*
 * Builds a rounded-rectangle outline with a corner radius of a fifth of the shorter side, falling
 * back to a plain rectangle when that radius is not positive.
 */
namespace App.Shapes.Rounded
{
    internal class RoundedRectShape : EngineCore.ShapeBase
    {
        internal RoundedRectShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style)
            : base(context, left, top, style)
        {
        }

        internal override System.Drawing.Drawing2D.GraphicsPath CreatePath(System.Drawing.RectangleF bounds)
        {
            System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
            // For a 100 by 50 box the radius is 10, so each arc is drawn in a 20 by 20 square.
            float radius = System.Math.Min(bounds.Width, bounds.Height) * 0.2f;
            // A zero or negative width or height gives no positive radius, so the bounds are added
            // as a plain rectangle.
            if (radius <= 0f)
            {
                graphicsPath.AddRectangle(bounds);
                graphicsPath.CloseFigure();
                return graphicsPath;
            }
            float diameter = radius * 2f;
            System.Drawing.SizeF size = new System.Drawing.SizeF(diameter, diameter);
            System.Drawing.RectangleF rect = new System.Drawing.RectangleF(bounds.Location, size);
            // Arcs run clockwise on screen from the top-left; the path's implicit joins between
            // them form the straight edges.
            graphicsPath.AddArc(rect, 180f, 90f);
            rect.X = bounds.Right - diameter;
            graphicsPath.AddArc(rect, 270f, 90f);
            rect.Y = bounds.Bottom - diameter;
            graphicsPath.AddArc(rect, 0f, 90f);
            rect.X = bounds.Left;
            graphicsPath.AddArc(rect, 90f, 90f);
            graphicsPath.CloseFigure();
            return graphicsPath;
        }
    }
}
