/*
 * Builds a six-sided tag outline whose left and right ends come to points, and draws its label
 * inside the flat middle band. CreatePath stores the depth of the points in arrowInset, and Paint
 * reads it to keep the text off the points. Paint therefore relies on CreatePath having already
 * run on the same instance; until then the field is zero and the label spans the full width.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ChartGraphics;
using RenderTargets;
using EngineCore;
using ShapeKind;
using Styling4;

namespace Shapes.ArrowTag
{
  internal class ArrowTagShape : ShapeBase
  {
    /// <summary>
    /// Depth of each point: 0.24 of the shorter side of the last bounds passed to CreatePath.
    /// </summary>
    private float arrowInset;

    internal ArrowTagShape(RenderContext context, float x, float y, ShapeStyle style)
      : base(context, x, y, style)
    {
    }

    internal override GraphicsPath CreatePath(RectangleF bounds)
    {
      GraphicsPath graphicsPath = new GraphicsPath();
      // Example: bounds of 100 by 50 give an inset of 12, so the vertices run (12,0), (88,0),
      // (100,25), (88,50), (12,50), (0,25) before Left and Top are added.
      this.arrowInset = Math.Min(bounds.Width, bounds.Height) * 0.24f;
      // A zero or negative width or height makes the inset non-positive, and a plain rectangle is
      // returned instead.
      if ((double) this.arrowInset <= 0.0)
      {
        graphicsPath.AddRectangle(bounds);
        graphicsPath.CloseFigure();
        return graphicsPath;
      }
      PointF[] points = new PointF[6]
      {
        new PointF(this.arrowInset + Left, Top),
        new PointF(bounds.Width - this.arrowInset + Left, Top),
        new PointF(bounds.Width + Left, bounds.Height / 2f + Top),
        new PointF(bounds.Width - this.arrowInset + Left, bounds.Height + Top),
        new PointF(0.0f, 0.0f),
        new PointF(0.0f, 0.0f)
      };
      points[4] = new PointF(this.arrowInset + Left, bounds.Height + Top);
      points[5] = new PointF(Left, bounds.Height / 2f + Top);
      graphicsPath.AddLine(points[0], points[1]);
      graphicsPath.AddLine(points[1], points[2]);
      graphicsPath.AddLine(points[2], points[3]);
      graphicsPath.AddLine(points[3], points[4]);
      graphicsPath.AddLine(points[4], points[5]);
      graphicsPath.AddLine(points[5], points[0]);
      graphicsPath.CloseFigure();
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
      // The left margin and the inset move the start of the text, and the width loses the inset on
      // both sides; an inset of 12 makes the box 24 narrower.
      rect.X = rect.X + (Style.GetTextMargins().GetLeft() + this.arrowInset);
      rect.Y = rect.Y + Style.GetTextMargins().GetTop();
      rect.Width = rect.Width - this.arrowInset * 2f;
      if ((double) rect.Height < (double) Style.GetFont().Height)
      {
        float num1 = (Style.GetFont().Height - rect.Height) / 2f;
        rect = new RectangleF(rect.X, rect.Y - num1, rect.Width, (float) Style.GetFont().Height);
      }
      GraphicsHelper.DrawLabel(Canvas, Style, rect, Style.GetText(), Style.GetTextDirection(), Style.GetFont(), Style.GetTextColor(), Style.GetHorizontalAlignment(), Style.GetVerticalAlignment());
    }
  }
}
