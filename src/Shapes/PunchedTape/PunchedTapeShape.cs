/*
 * Builds a punched-tape outline, a box whose top and bottom edges are each a wave made of two
 * half-ellipse arcs, and draws the label below the top wave. PresetType picks the direction of the
 * waves: 1 and 3 give one direction, 2 and 4 give its mirror image, and any other value yields an
 * empty path.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using ChartGraphics;
using RenderTargets;
using EngineCore;
using ShapeKind;
using Styling4;

namespace Shapes.PunchedTape
{
  internal class PunchedTapeShape : ShapeBase
  {
    internal PunchedTapeShape(RenderContext context, float x, float y, ShapeStyle style)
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
      switch (Style.PresetType)
      {
        case 1:
        case 3:
          // Each arc spans half the width and 0.2 of the height. The negative sweep bends this arc
          // down to y + 0.2h, and the positive sweep of the next arc bends it up to y, making one
          // wave across the top.
          graphicsPath.AddArc(x, y, 0.5f * width, 0.2f * height, 180f, -180f);
          graphicsPath.AddArc(x + 0.5f * width, y, 0.5f * width, 0.2f * height, 180f, 180f);
          // The straight sides run from 0.1h to 0.9h, the midlines of the top and bottom waves.
          // GDI+ joins the start of each added segment to the end of the previous one with a line.
          graphicsPath.AddLine(x + width, y + 0.1f * height, x + width, y + 0.9f * height);
          graphicsPath.AddArc(x + 0.5f * width, y + 0.8f * height, 0.5f * width, 0.2f * height, 0.0f, -180f);
          graphicsPath.AddArc(x, y + 0.8f * height, 0.5f * width, 0.2f * height, 0.0f, 180f);
          graphicsPath.AddLine(x, y + 0.9f * height, x, y + 0.1f * height);
          break;
        case 2:
        case 4:
          // These are the same arcs with the sweep signs swapped, so the top wave first rises and
          // then dips.
          graphicsPath.AddArc(x, y, 0.5f * width, 0.2f * height, 180f, 180f);
          graphicsPath.AddArc(x + bounds.Width * 0.5f, y, 0.5f * width, 0.2f * height, 180f, -180f);
          graphicsPath.AddLine(x + width, y + 0.1f * height, x + width, y + 0.9f * height);
          graphicsPath.AddArc(x + bounds.Width * 0.5f, y + 0.8f * height, 0.5f * width, 0.2f * height, 0.0f, 180f);
          graphicsPath.AddArc(x, y + 0.8f * height, 0.5f * width, 0.2f * height, 0.0f, -180f);
          graphicsPath.AddLine(x, y + 0.9f * height, x, y + 0.1f * height);
          break;
      }
      return graphicsPath;
    }

    internal override void Paint()
    {
      Canvas.ResetTransform();
      RectangleF rect = Style.GetBounds();
      if (!Style.GetLine().IsNone())
        rect.Inflate(-(Style.GetLine().GetWidth() / 2f), -(Style.GetLine().GetWidth() / 2f));
      float num = GraphicsHelper.GetQuarterFontSize(Style.GetFont());
      switch (Style.GetHorizontalAlignment())
      {
        case LabelAlignment.const_7:
        case LabelAlignment.const_9:
          rect.X += num;
          break;
        case LabelAlignment.const_0:
        case LabelAlignment.const_8:
          rect.Width -= num;
          break;
      }
      rect.X = rect.X + Style.GetTextMargins().GetLeft();
      // The top is pushed down by 0.2 of the style height, which is the depth of the wave band; a
      // height of 50 moves the text 10 lower.
      rect.Y = rect.Y + (Style.GetTextMargins().GetTop() + 0.2f * Style.GetHeight());
      // A box shorter than the font is grown to the font height around the same center. For
      // example, a height of 10 and a font height of 16 move Y up by 3 and make the box 16 tall.
      if ((double) rect.Height < (double) Style.GetFont().Height)
      {
        float num1 = (Style.GetFont().Height - rect.Height) / 2f;
        rect = new RectangleF(rect.X, rect.Y - num1, rect.Width, (float) Style.GetFont().Height);
      }
      GraphicsHelper.DrawLabel(Canvas, Style, rect, Style.GetText(), Style.GetTextDirection(), Style.GetFont(), Style.GetTextColor(), Style.GetHorizontalAlignment(), Style.GetVerticalAlignment());
    }
  }
}
