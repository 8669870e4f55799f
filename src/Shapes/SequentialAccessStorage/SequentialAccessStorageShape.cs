using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using AngleConversion;
using RenderTargets;
using EngineCore;
using Styling4;

namespace Shapes.SequentialAccessStorage
{
  internal class SequentialAccessStorageShape : ShapeBase
  {
    internal SequentialAccessStorageShape(RenderContext context, float x, float y, ShapeStyle style)
      : base(context, x, y, style)
    {
    }

    /// <summary>
    /// Each orientation draws a 300 degree arc, leaving a 60 degree gap, then closes it with an
    /// elbow of straight lines through a box corner.
    /// </summary>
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
          graphicsPath.AddArc(x, y, width, height, 45f, -300f);
          // Point on the ellipse at 315 degrees, for example on a 100 by 100 circle at the origin
          // about (85.4, 85.4).
          double num1 = x + width / 2f + width / 2f * Math.Cos(AngleMath.ToRadians(315.0));
          double num2 = y + height / 2f - height / 2f * Math.Sin(AngleMath.ToRadians(315.0));
          graphicsPath.AddLine(x + width / 2f, y + height, x + width, y + height);
          graphicsPath.AddLine(x + width, y + height, x + width, (float) num2);
          graphicsPath.AddLine(x + width, (float) num2, (float) num1, (float) num2);
          break;
        case 2:
          graphicsPath.AddArc(x, y, width, height, -45f, 300f);
          double num3 = x + width / 2f + width / 2f * Math.Cos(AngleMath.ToRadians(315.0));
          // Sine is added here, where the first orientation subtracts it, so the elbow is mirrored
          // to the top edge.
          double num4 = y + height / 2f + height / 2f * Math.Sin(AngleMath.ToRadians(315.0));
          graphicsPath.AddLine(x + width / 2f, y, x + width, y);
          graphicsPath.AddLine(x + width, y, x + width, (float) num4);
          graphicsPath.AddLine(x + width, (float) num4, (float) num3, (float) num4);
          break;
        case 3:
          graphicsPath.AddArc(x, y, width, height, 270f, 300f);
          // Cosine is subtracted, mirroring the elbow to the left edge.
          double num5 = x + width / 2f - width / 2f * Math.Cos(AngleMath.ToRadians(315.0));
          double num6 = y + height / 2f + height / 2f * Math.Sin(AngleMath.ToRadians(315.0));
          graphicsPath.AddLine((float) num5, (float) num6, x, (float) num6);
          graphicsPath.AddLine(x, (float) num6, x, y);
          graphicsPath.AddLine(x, y, x + width / 2f, y);
          break;
        case 4:
          graphicsPath.AddArc(x, y, width, height, 90f, -300f);
          double num7 = x + width / 2f - width / 2f * Math.Cos(AngleMath.ToRadians(315.0));
          double num8 = y + height / 2f - height / 2f * Math.Sin(AngleMath.ToRadians(315.0));
          graphicsPath.AddLine((float) num7, (float) num8, x, (float) num8);
          graphicsPath.AddLine(x, (float) num8, x, y + height);
          graphicsPath.AddLine(x, y + height, x + width / 2f, y + height);
          break;
      }
      return graphicsPath;
    }
  }
}
