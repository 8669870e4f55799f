/*
 * Paints a curly-brace outline inside the shape's bounds. Two vertical spine lines at the
 * horizontal center are joined by quarter-ellipse arcs to tips at one side and to a middle tip at
 * the other. Adjustment values set the arc depth and the height of the middle tip, and the preset
 * type picks which way the middle tip faces. Fill and outline are drawn separately, then the text,
 * with antialiasing switched on only for the length of the call.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Annotations.Rendering;
using RenderTargets;
using EngineCore;
using Styling4;

namespace Gauges.ArcSymbols
{
	internal class ArcSymbol : ShapeBase
	{
		internal ArcSymbol(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
		{
		}

		internal override void Paint()
		{
			float left = Left;
			float top = Top;
			float width = ShapeContext.GetBounds().Width;
			float height = ShapeContext.GetBounds().Height;
			// The caller's smoothing mode is saved here and restored only at the very end, after
			// the text is painted.
			SmoothingMode smoothingMode = GraphicsCanvas.GetSmoothingMode();
			GraphicsCanvas.SetSmoothingMode(SmoothingMode.AntiAlias);
			Pen pen = AnnotationRenderer.CreatePen(ShapeContext.GetLine());
			// num is the vertical half-height of every arc, since each arc sits in a box 2*num
			// tall, and num2 is the distance from the top to the middle tip. With the defaults
			// (num = height/35, num2 = height/2), a shape 350 high gets arcs 10 deep and a middle
			// tip at 175. Its spines then run from 10 to 165 and from 185 to 340.
			float num = 0f;
			float num2 = 0f;
			bool flag = null != ShapeContext.AdjustmentValues;
			if (flag)
			{
				bool flag2 = ShapeContext.AdjustmentValues.Values.Count > 0;
				if (flag2)
				{
					num = height * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 209999.98f;
					// The second value is a fraction of the height in units of 100000, so 50000
					// gives the same middle as the default. A list holding only one value keeps
					// the default middle.
					num2 = ShapeContext.AdjustmentValues.Values.Count > 1 ? height * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000f : 3f * height / 6f;
				}
				else
				{
					num = height / 35f;
					num2 = 3f * height / 6f;
				}
			}
			else
			{
				num = height / 35f;
				num2 = 3f * height / 6f;
			}
			// Preset types other than 1 to 4 draw no shape, only the text.
			switch (ShapeContext.PresetType)
			{
			// Middle tip facing right: the end tips are at x = left, the spines at left + width/2
			// and the middle tip at left + width. The fill path runs from the top tip down through
			// the middle tip to the bottom tip, and CloseFigure joins the bottom tip straight back
			// to the top tip.
			case 1:
			case 2:
				if (!ShapeContext.GetFill().IsNone())
				{
					GraphicsPath graphicsPath = new GraphicsPath();
					graphicsPath.AddArc(left - width / 2f, top, width, 2f * num, 270f, 90f);
					graphicsPath.AddLine(left + width / 2f, top + num, left + width / 2f, top + num2 - num);
					graphicsPath.AddArc(left + width / 2f, top + num2 - 2f * num, width, 2f * num, 180f, -90f);
					graphicsPath.AddArc(left + width / 2f, top + num2, width, 2f * num, 270f, -90f);
					graphicsPath.AddLine(left + width / 2f, top + num2 + num, left + width / 2f, top + height - num);
					graphicsPath.AddArc(left - width / 2f, top + height - 2f * num, width, 2f * num, 0f, 90f);
					graphicsPath.CloseFigure();
					Brush brush = AnnotationRenderer.CreatePathBrush(ShapeContext.GetFill(), graphicsPath);
					GraphicsCanvas.FillPath(brush, graphicsPath);
				}
				// The outline strokes the four arcs and two spines one by one, so the closing edge
				// of the fill path is never stroked.
				if (!ShapeContext.GetLine().IsNone())
				{
					GraphicsCanvas.DrawArc(pen, left - width / 2f, top, width, 2f * num, 270f, 90f);
					GraphicsCanvas.DrawArc(pen, left + width / 2f, top + num2 - 2f * num, width, 2f * num, 180f, -90f);
					GraphicsCanvas.DrawArc(pen, left + width / 2f, top + num2, width, 2f * num, 270f, -90f);
					GraphicsCanvas.DrawArc(pen, left - width / 2f, top + height - 2f * num, width, 2f * num, 0f, 90f);
					GraphicsCanvas.DrawLine(pen, left + width / 2f, top + num, left + width / 2f, top + num2 - num);
					GraphicsCanvas.DrawLine(pen, left + width / 2f, top + num2 + num, left + width / 2f, top + height - num);
				}
				break;
			// Mirror of the case above, with the end tips at left + width and the middle tip at x
			// = left.
			case 3:
			case 4:
				if (!ShapeContext.GetFill().IsNone())
				{
					GraphicsPath graphicsPath2 = new GraphicsPath();
					graphicsPath2.AddArc(left + width / 2f, top, width, 2f * num, 270f, -90f);
					graphicsPath2.AddLine(left + width / 2f, top + num, left + width / 2f, top + num2 - num);
					graphicsPath2.AddArc(left - width / 2f, top + num2 - 2f * num, width, 2f * num, 0f, 90f);
					graphicsPath2.AddArc(left - width / 2f, top + num2, width, 2f * num, 270f, 90f);
					graphicsPath2.AddLine(left + width / 2f, top + num2 + num, left + width / 2f, top + height - num);
					graphicsPath2.AddArc(left + width / 2f, top + height - 2f * num, width, 2f * num, 180f, -90f);
					graphicsPath2.CloseFigure();
					Brush brush2 = AnnotationRenderer.CreatePathBrush(ShapeContext.GetFill(), graphicsPath2);
					GraphicsCanvas.FillPath(brush2, graphicsPath2);
				}
				if (!ShapeContext.GetLine().IsNone())
				{
					GraphicsCanvas.DrawArc(pen, left + width / 2f, top, width, 2f * num, 270f, -90f);
					GraphicsCanvas.DrawArc(pen, left - width / 2f, top + num2 - 2f * num, width, 2f * num, 0f, 90f);
					GraphicsCanvas.DrawArc(pen, left - width / 2f, top + num2, width, 2f * num, 270f, 90f);
					GraphicsCanvas.DrawArc(pen, left + width / 2f, top + height - 2f * num, width, 2f * num, 180f, -90f);
					GraphicsCanvas.DrawLine(pen, left + width / 2f, top + num, left + width / 2f, top + num2 - num);
					GraphicsCanvas.DrawLine(pen, left + width / 2f, top + num2 + num, left + width / 2f, top + height - num);
				}
				break;
			}
			base.PaintText();
			GraphicsCanvas.SetSmoothingMode(smoothingMode);
		}
	}
}
