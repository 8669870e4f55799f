/*
 * Builds a stadium outline: straight top and bottom edges from 0.15 to 0.85 of the width, capped
 * at each end by a half-ellipse that is 0.3 of the width wide and the full height tall.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;
using EngineCore;
using Styling4;

namespace Shapes.Stadium
{
  internal class StadiumShape : ShapeBase
  {
    internal StadiumShape(RenderContext context, float x, float y, ShapeStyle style)
      : base(context, x, y, style)
    {
    }

    internal override GraphicsPath CreatePath(RectangleF bounds)
    {
      float x = bounds.X;
      float y = bounds.Y;
      float width = bounds.Width;
      float height = bounds.Height;
      GraphicsPath graphicsPath = new GraphicsPath();
      // The path starts at the top of the right cap and goes clockwise around, so the last line
      // ends where this arc began.
      graphicsPath.AddArc(x + 0.7f * width, y, 0.3f * width, height, 270f, 180f);
      graphicsPath.AddLine(x + 0.85f * width, y + height, x + 0.15f * width, y + height);
      graphicsPath.AddArc(x, y, 0.3f * width, height, 90f, 180f);
      graphicsPath.AddLine(x + 0.15f * width, y, x + 0.85f * width, y);
      return graphicsPath;
    }
  }
}
