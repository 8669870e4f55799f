/*
 * Builds a scroll outline: a band with one rounded end and one hollowed end, each 0.3 of the
 * width. PresetType 1 or 2 puts the rounded end on the left, 3 or 4 puts it on the right, and any
 * other value gives an empty path.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;
using EngineCore;
using Styling4;

namespace Shapes.Scroll
{
  internal class ScrollShape : ShapeBase
  {
    internal ScrollShape(RenderContext context, float x, float y, ShapeStyle style)
      : base(context, x, y, style)
    {
    }

    internal override GraphicsPath CreatePath(RectangleF bounds)
    {
      GraphicsPath graphicsPath = new GraphicsPath();
      float x = bounds.X;
      float y = bounds.Y;
      float width = bounds.Width;
      float height = bounds.Height;
      switch (Style.PresetType)
      {
        case 1:
        case 2:
          graphicsPath.AddArc(x, y, 0.3f * width, height, 90f, 180f);
          graphicsPath.AddLine(x + 0.15f * width, y, x + 0.85f * width, y);
          // Sweeping -180 degrees from the top traces the left half of this ellipse, so the right
          // end curves into the band.
          graphicsPath.AddArc(x + 0.85f * width, y, 0.3f * width, height, 270f, -180f);
          graphicsPath.AddLine(x + 0.85f * width, y + height, x + 0.15f * width, y + height);
          break;
        case 3:
        case 4:
          graphicsPath.AddLine(x, y, x + 0.15f * width, y);
          graphicsPath.AddArc(x + bounds.Width * 0.7f, y, 0.3f * width, height, 270f, 180f);
          graphicsPath.AddLine(x + 0.85f * width, y + height, x, y + height);
          // This ellipse is centered on x and traced through its right half, so the left end
          // curves inward.
          graphicsPath.AddArc(x - 0.15f * width, y, 0.3f * width, height, 90f, -180f);
          break;
      }
      return graphicsPath;
    }
  }
}
