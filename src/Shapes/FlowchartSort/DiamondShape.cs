using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;
using EngineCore;
using Styling4;

namespace Shapes.FlowchartSort
{
  internal class DiamondShape : ShapeBase
  {
    internal DiamondShape(RenderContext context, float x, float y, ShapeStyle style)
      : base(context, x, y, style)
    {
    }

    /// <summary>
    /// Diamond through the midpoints of the four sides of bounds.
    /// </summary>
    internal override GraphicsPath CreatePath(RectangleF bounds)
    {
      float x = bounds.X;
      float y = bounds.Y;
      float width = bounds.Width;
      float height = bounds.Height;
      PointF[] points = new PointF[4]
      {
        new PointF(x + width / 2f, y),
        new PointF(x + width, y + height / 2f),
        new PointF(x + width / 2f, y + height),
        new PointF(x, y + height / 2f)
      };
      GraphicsPath graphicsPath = new GraphicsPath();
      graphicsPath.AddPolygon(points);
      // Extra horizontal line through the middle, from left tip to right tip, drawn as part of the
      // path.
      graphicsPath.AddLine(x, y + height / 2f, x + width, y + height / 2f);
      return graphicsPath;
    }
  }
}
