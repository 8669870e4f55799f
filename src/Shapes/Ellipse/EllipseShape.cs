/*
 * Builds the path of an ellipse inscribed in the given rectangle; AddEllipse adds a closed figure
 * by itself, so no CloseFigure call follows.
 */
using RenderTargets;
using Styling4;
using System.Drawing.Drawing2D;
using System.Drawing;
using EngineCore;

namespace Shapes.Ellipse
{
    class EllipseShape : ShapeBase
    {
        internal EllipseShape(RenderContext context, float width, float height, ShapeStyle style) : base(context, width, height, style)
        {
        }

        internal override GraphicsPath CreatePath(RectangleF rectangleF)
        {
            var gp = new GraphicsPath();
            gp.AddEllipse(rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
            return gp;
        }
    }
}
