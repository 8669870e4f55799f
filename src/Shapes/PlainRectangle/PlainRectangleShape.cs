using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;
using EngineCore;
using Styling4;

namespace Shapes.PlainRectangle
{
  internal class PlainRectangleShape : ShapeBase
  {
    internal PlainRectangleShape(RenderContext context, float x, float y, ShapeStyle style)
      : base(context, x, y, style)
    {
    }

    /// <summary>
    /// Outline is the bounds rectangle as one closed figure.
    /// </summary>
    internal override GraphicsPath CreatePath(RectangleF bounds)
    {
      GraphicsPath graphicsPath = new GraphicsPath();
      graphicsPath.AddRectangle(bounds);
      return graphicsPath;
    }
  }
}
