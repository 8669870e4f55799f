/*
 * CreatePath returns a path holding one ellipse that fills the given rectangle, with no adjustment
 * or FlipMode handling.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;
using Styling4;
using EngineCore;

namespace Shapes.FlowchartConnector
{
    internal class EllipseShape : ShapeBase
    {
        internal EllipseShape(RenderContext canvas, float w, float h, ShapeStyle style) : base(canvas, w, h, style)
        {
        }

        internal override GraphicsPath CreatePath(RectangleF rect)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(rect.X, rect.Y, rect.Width, rect.Height);
            return path;
        }
    }
}
