/*
 * Paints an ellipse that fills the style bounds, with an X of two diagonals across it, and then
 * calls the base painting. Antialiasing is switched on for this drawing, and the previous
 * smoothing mode is put back at the end.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using AngleConversion;
using ChartGraphics;
using RenderTargets;
using EngineCore;
using Styling4;

namespace Shapes.RefreshIcon
{
  internal class RefreshIconPainter : ShapeBase
  {
    internal RefreshIconPainter(RenderContext context, float x, float y, ShapeStyle style)
      : base(context, x, y, style)
    {
    }

    internal override void PaintBackground()
    {
      // Saved so that the caller's smoothing mode is restored after base.Paint returns.
      SmoothingMode smoothingMode = Canvas.GetSmoothingMode();
      Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
      float x = Left;
      float y = Top;
      float width = Style.GetBounds().Width;
      float height = Style.GetBounds().Height;
      RectangleF rectangleF = new RectangleF(x, y, width, height);
      Pen pen = GraphicsHelper.CreateDashedPen(Style.GetLine());
      GraphicsPath graphicsPath = new GraphicsPath();
      graphicsPath.AddEllipse(rectangleF);
      Brush brush = GraphicsHelper.CreatePathBrush(Style.GetFill(), graphicsPath);
      // The fill and the strokes are each skipped when their style reports none.
      if (!Style.GetFill().IsUnfilled())
        Canvas.FillEllipse(brush, rectangleF);
      if (!Style.GetLine().IsNone())
      {
        Canvas.DrawEllipse(pen, x, y, width, height);
        // The endpoints lie on the ellipse at 45 and 225 degrees. The sine term is subtracted
        // because screen y grows downward. With a width of 40, the x offset from the center is
        // about 20 × 0.707 ≈ 14.1.
        Canvas.DrawLine(pen, x + width / 2f + (float) ((double) width / 2.0 * Math.Cos(AngleMath.ToRadians(45.0))), y + height / 2f - (float) ((double) height / 2.0 * Math.Sin(AngleMath.ToRadians(45.0))), x + width / 2f + (float) ((double) width / 2.0 * Math.Cos(AngleMath.ToRadians(225.0))), y + height / 2f - (float) ((double) height / 2.0 * Math.Sin(AngleMath.ToRadians(225.0))));
        // The second diagonal, at 135 and 315 degrees, crosses the first at the center.
        Canvas.DrawLine(pen, x + width / 2f + (float) ((double) width / 2.0 * Math.Cos(AngleMath.ToRadians(135.0))), y + height / 2f - (float) ((double) height / 2.0 * Math.Sin(AngleMath.ToRadians(135.0))), x + width / 2f + (float) ((double) width / 2.0 * Math.Cos(AngleMath.ToRadians(315.0))), y + height / 2f - (float) ((double) height / 2.0 * Math.Sin(AngleMath.ToRadians(315.0))));
      }
      base.Paint();
      Canvas.SetSmoothingMode(smoothingMode);
    }
  }
}
