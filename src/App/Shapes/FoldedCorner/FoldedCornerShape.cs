/*
 * Draws a rectangle with one folded corner directly with polygon fills and outlines, not with a
 * shape program. The first adjustment, or a fraction of 0.17 by default, sets the fold size
 * relative to the width, and PresetType picks which corner is cut. A five-point body polygon and a
 * three-point fold triangle are built for that corner, filled with brushes from GraphicsHelper,
 * outlined with a pen made from the line settings, and then the text is drawn. Smoothing is
 * switched to antialiasing for all of this and restored at the end.
 */
using ChartGraphics;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using RenderTargets;
using Styling4;
using Adjustments;

namespace App.Shapes.FoldedCorner
{
	internal class FoldedCornerShape : ShapeBase
	{
		internal FoldedCornerShape(RenderContext canvas, float x, float y, ShapeStyle style)
			: base(canvas, x, y, style)
		{
		}

		internal override void Draw()
		{
			float left = base.Left;
			float top = base.Top;
			RectangleF rectangleF = this.RenderContext.GetBounds();
			float width = rectangleF.Width;
			RectangleF rectangleF2 = this.RenderContext.GetBounds();
			float height = rectangleF2.Height;
			float num = 0f;
			if (this.RenderContext.ShapeAdjustments.Values.Count > 0)
			{
				// The adjustment is read on a 21600 scale and inverted into a fraction of the
				// width; for example, 18000 gives 1 - 18000/21600 ≈ 0.167.
				num = 1f - Convert.ToSingle(((ShapeAdjustment)this.RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
			}
			else
			{
				num = 0.17f;
			}
			Pen pen = GraphicsHelper.CreateDashedPen(this.RenderContext.GetLine());
			// The same offset is used along x and y, so the fold is square in pixels whatever the
			// height; a width of 120 with a fraction of 0.167 gives a 20-pixel fold.
			float num2 = num * width;
			// The current mode is saved here and put back after the text, so later drawing on this
			// canvas keeps its earlier smoothing.
			SmoothingMode smoothingMode = this.Canvas.GetSmoothingMode();
			this.Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
			// array is the body outline with one corner cut off; array2 is the fold triangle: the
			// two cut points plus a tip 0.8 of the fold size in from that corner.
			PointF[] array = new PointF[5];
			PointF[] array2 = new PointF[3];
			// Cases 1 to 4 cut the bottom-right, top-right, top-left and bottom-left corner in
			// that order; for any other value no case runs and both arrays keep default (0,0)
			// points.
			switch (this.RenderContext.PresetType)
			{
			case 1:
			{
				PointF pointF4 = new PointF(left, top);
				PointF pointF5 = new PointF(left + width, top);
				PointF pointF6 = new PointF(left + width, top + height - num2);
				PointF pointF7 = new PointF(left + width - num2, top + height);
				PointF pointF8 = new PointF(left, top + height);
				// With a 20-pixel fold this tip lies 16 pixels left of and above the corner, which
				// puts it inside the body, across the cut line.
				PointF pointF9 = new PointF(left + width - 0.8f * num2, top + height - 0.8f * num2);
				array[0] = pointF4;
				array[1] = pointF5;
				array[2] = pointF6;
				array[3] = pointF7;
				array[4] = pointF8;
				array2[0] = pointF6;
				array2[1] = pointF7;
				array2[2] = pointF9;
				break;
			}
			case 2:
			{
				PointF pointF = new PointF(left, top);
				PointF pointF2 = new PointF(left + width - num2, top);
				PointF pointF3 = new PointF(left + width, top + num2);
				PointF pointF10 = new PointF(left + width, top + height);
				PointF pointF11 = new PointF(left, top + height);
				PointF pointF12 = new PointF(left + width - 0.8f * num2, top + 0.8f * num2);
				array[0] = pointF;
				array[1] = pointF2;
				array[2] = pointF3;
				array[3] = pointF10;
				array[4] = pointF11;
				array2[0] = pointF2;
				array2[1] = pointF3;
				array2[2] = pointF12;
				break;
			}
			case 3:
			{
				PointF pointF13 = new PointF(left + num2, top);
				PointF pointF14 = new PointF(left + width, top);
				PointF pointF15 = new PointF(left + width, top + height);
				PointF pointF16 = new PointF(left, top + height);
				PointF pointF17 = new PointF(left, top + num2);
				PointF pointF18 = new PointF(left + 0.8f * num2, top + 0.8f * num2);
				array[0] = pointF13;
				array[1] = pointF14;
				array[2] = pointF15;
				array[3] = pointF16;
				array[4] = pointF17;
				array2[0] = pointF13;
				array2[1] = pointF17;
				array2[2] = pointF18;
				break;
			}
			case 4:
			{
				PointF pointF19 = new PointF(left, top);
				PointF pointF20 = new PointF(left + width, top);
				PointF pointF21 = new PointF(left + width, top + height);
				PointF pointF22 = new PointF(left + num2, top + height);
				PointF pointF23 = new PointF(left, top + height - num2);
				PointF pointF24 = new PointF(left + 0.8f * num2, top + height - 0.8f * num2);
				array[0] = pointF19;
				array[1] = pointF20;
				array[2] = pointF21;
				array[3] = pointF22;
				array[4] = pointF23;
				array2[0] = pointF22;
				array2[1] = pointF23;
				array2[2] = pointF24;
				break;
			}
			}
			// The body is filled before the fold, so the fold triangle paints over the part of the
			// body it overlaps.
			if (!this.RenderContext.GetFill().IsUnfilled())
			{
				GraphicsPath graphicsPath = new GraphicsPath();
				graphicsPath.AddPolygon(array);
				Brush brush = GraphicsHelper.CreatePathBrush(this.RenderContext.GetFill(), graphicsPath);
				this.Canvas.FillPolygon(brush, array);
				GraphicsPath graphicsPath2 = new GraphicsPath();
				graphicsPath2.AddPolygon(array2);
				Brush brush2 = GraphicsHelper.CreatePathBrushWithOffset(this.RenderContext.GetFill(), graphicsPath2, 0.8f, 0f);
				this.Canvas.FillPolygon(brush2, array2);
			}
			// Outlines come after both fills so the fills can't cover them; the fold triangle gets
			// its own outline on top of the body's.
			if (!this.RenderContext.GetLine().IsNone())
			{
				this.Canvas.DrawPolygon(pen, array);
				this.Canvas.DrawPolygon(pen, array2);
			}
			// Text goes on top of the fill and outline, still with antialiasing, since the mode is
			// restored only afterwards.
			base.DrawText();
			this.Canvas.SetSmoothingMode(smoothingMode);
		}
	}
}
