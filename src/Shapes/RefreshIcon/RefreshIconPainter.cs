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

    /// <summary>
    /// Saves the smoothing mode, draws anti-aliased, and restores it at the end.
    /// </summary>
    internal override void PaintBackground()
    {
      SmoothingMode smoothingMode = aly.GetSmoothingMode();
      aly.SetSmoothingMode(SmoothingMode.AntiAlias);
      float x = pDnoXbw3Z;
      float y = uqfc7CLWq;
      float width = ama.method_7().Width;
      float height = ama.method_7().Height;
      RectangleF rectangleF = new RectangleF(x, y, width, height);
      Pen pen = GraphicsHelper.CreateDashedPen(ama.VyWqTodJk());
      GraphicsPath graphicsPath = new GraphicsPath();
      graphicsPath.AddEllipse(rectangleF);
      Brush brush = GraphicsHelper.CreatePathBrush(ama.alj(), graphicsPath);
      // The fill and the strokes are each skipped when their style reports none.
      if (!ama.alj().IsUnfilled())
        aly.FillEllipse(brush, rectangleF);
      if (!ama.VyWqTodJk().IsNone())
      {
        aly.DrawEllipse(pen, x, y, width, height);
        // Two diagonals through the ellipse centre, from 45 to 225 degrees and from 135 to 315;
        // sine is subtracted because screen y grows downward.
        aly.DrawLine(pen, x + width / 2f + (float) ((double) width / 2.0 * Math.Cos(AngleMath.ToRadians(45.0))), y + height / 2f - (float) ((double) height / 2.0 * Math.Sin(AngleMath.ToRadians(45.0))), x + width / 2f + (float) ((double) width / 2.0 * Math.Cos(AngleMath.ToRadians(225.0))), y + height / 2f - (float) ((double) height / 2.0 * Math.Sin(AngleMath.ToRadians(225.0))));
        aly.DrawLine(pen, x + width / 2f + (float) ((double) width / 2.0 * Math.Cos(AngleMath.ToRadians(135.0))), y + height / 2f - (float) ((double) height / 2.0 * Math.Sin(AngleMath.ToRadians(135.0))), x + width / 2f + (float) ((double) width / 2.0 * Math.Cos(AngleMath.ToRadians(315.0))), y + height / 2f - (float) ((double) height / 2.0 * Math.Sin(AngleMath.ToRadians(315.0))));
      }
      // The base paint runs before the smoothing mode is restored, so it is also anti-aliased.
      base.Paint();
      aly.SetSmoothingMode(smoothingMode);
    }
  }
}
