/*
 * Paints a rectangle holding a simple face made of two small ellipse eyes and a mouth. The mouth
 * is a straight line or a circular arc whose bend and direction come from the first adjustment
 * value. The rectangle is placed at Left/Top, while the eyes and mouth are positioned from the
 * context offsets plus Offset. One brush and one pen serve every part, the text is painted last,
 * and the caller's smoothing mode is then restored.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Annotations.Rendering;
using RenderTargets;
using EngineCore;
using Styling4;

namespace Gauges.Glyphs
{
	internal class RectangleGlyph : ShapeBase
	{
		internal RectangleGlyph(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
		{
		}

		internal override void Paint()
		{
			SmoothingMode smoothingMode = GraphicsCanvas.GetSmoothingMode();
			GraphicsCanvas.SetSmoothingMode(SmoothingMode.AntiAlias);
			RectangleF rect = new RectangleF(Left, Top, ShapeContext.GetBounds().Width, ShapeContext.GetBounds().Height);
			GraphicsPath graphicsPath = new GraphicsPath();
			graphicsPath.AddRectangle(rect);
			Brush brush = AnnotationRenderer.CreatePathBrush(ShapeContext.GetFill(), graphicsPath);
			Pen pen = AnnotationRenderer.CreatePen(ShapeContext.GetLine());
			GraphicsCanvas.FillRectangle(brush, rect);
			GraphicsCanvas.DrawRectangle(pen, rect);
			ShapeContext.GetFill().Prepare();
			// Each eye is an ellipse 10% of the bounds in each direction, with its top-left corner
			// 30% down and at 30% or 60% across.
			GraphicsCanvas.FillEllipse(brush, ShapeContext.GetOffsetX() + ShapeContext.GetBounds().Width * 0.3f + Offset, ShapeContext.GetOffsetY() + ShapeContext.GetBounds().Height * 0.3f + Offset, ShapeContext.GetBounds().Width * 0.1f, ShapeContext.GetBounds().Height * 0.1f);
			GraphicsCanvas.DrawEllipse(pen, ShapeContext.GetOffsetX() + ShapeContext.GetBounds().Width * 0.3f + Offset, ShapeContext.GetOffsetY() + ShapeContext.GetBounds().Height * 0.3f + Offset, ShapeContext.GetBounds().Width * 0.1f, ShapeContext.GetBounds().Height * 0.1f);
			GraphicsCanvas.FillEllipse(brush, ShapeContext.GetOffsetX() + ShapeContext.GetBounds().Width * 0.6f + Offset, ShapeContext.GetOffsetY() + ShapeContext.GetBounds().Height * 0.3f + Offset, ShapeContext.GetBounds().Width * 0.1f, ShapeContext.GetBounds().Height * 0.1f);
			GraphicsCanvas.DrawEllipse(pen, ShapeContext.GetOffsetX() + ShapeContext.GetBounds().Width * 0.6f + Offset, ShapeContext.GetOffsetY() + ShapeContext.GetBounds().Height * 0.3f + Offset, ShapeContext.GetBounds().Width * 0.1f, ShapeContext.GetBounds().Height * 0.1f);
			// The mouth chord starts 2/9 of the width across and spans 5/9 of it (num4). It lies
			// on the middle line of a band that starts at 7/10 of the height and is 1/10 tall
			// (num6).
			float num = 2f;
			float dw = num * ShapeContext.GetBounds().Width / 9f;
			float num2 = 7f;
			float dy = num2 * ShapeContext.GetBounds().Height / 10f;
			float num3 = 5f;
			float num4 = num3 * ShapeContext.GetBounds().Width / 9f;
			float num5 = 1f;
			float num6 = num5 * ShapeContext.GetBounds().Height / 10f;
			float curve = 0f;
			float num7 = 0f;
			float num8 = 0f;
			bool flag = null != ShapeContext.AdjustmentValues;
			if (flag)
			{
				bool flag2 = ShapeContext.AdjustmentValues.Values.Count > 0;
				if (flag2)
				{
					// The value is in units of 10000 of the band height, so 10000 gives a sag
					// equal to num6 and negative values bend the other way. The default sag is
					// half the band height.
					curve = Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 10000f * num6;
				}
				else
				{
					curve = 0.5f * num6;
				}
			}
			else
			{
				curve = 0.5f * num6;
			}
			float num9 = Math.Abs(curve);
			if (num9 != 0f)
			{
				// Radius of the circle through the chord ends with sag h: (4h² + c²) / 8h, written
				// here as (4h² + c²) / 8 / h. With chord 50 and sag 5, the radius is 65.
				num7 = (4f * num9 * num9 + num4 * num4) / 8f / num9;
				// num8 is the half-angle of the arc in degrees. For chord 50 and radius 65 it is
				// asin(25/65), about 22.6, so the arc sweeps about 45.2 degrees.
				num8 = Convert.ToSingle(180.0 * Math.Asin((double)(num4 / 2f / num7)) / 3.1415926535897931);
			}
			// For a negative curve, the circle's top is placed one sag above the chord line and
			// the arc is centered on 270 degrees (the top in this y-down space), so it bulges
			// upward. For a positive curve, the circle's bottom sits one sag below and the arc
			// centers on 90 degrees, bulging down. At zero a straight line is drawn along the
			// chord.
			bool flag3 = curve < 0f;
			if (flag3)
			{
				GraphicsCanvas.DrawArc(pen, dw + num4 / 2f - num7 + Offset + ShapeContext.GetOffsetX(), dy + num6 / 2f - num9 + Offset + ShapeContext.GetOffsetY(), 2f * num7, 2f * num7, 270f - num8, 2f * num8);
			}
			else
			{
				bool flag4 = curve > 0f;
				if (flag4)
				{
					GraphicsCanvas.DrawArc(pen, dw + num4 / 2f - num7 + Offset + ShapeContext.GetOffsetX(), dy + num6 / 2f + num9 - 2f * num7 + Offset + ShapeContext.GetOffsetY(), 2f * num7, 2f * num7, 90f - num8, 2f * num8);
				}
				else
				{
					GraphicsCanvas.DrawLine(pen, dw + Offset + ShapeContext.GetOffsetX(), dy + num6 / 2f + Offset + ShapeContext.GetOffsetY(), dw + num4 + Offset + ShapeContext.GetOffsetX(), dy + num6 / 2f + Offset + ShapeContext.GetOffsetY());
				}
			}
			base.PaintText();
			GraphicsCanvas.SetSmoothingMode(smoothingMode);
		}
	}
}
