/*
 * Draws a right-pointing block arrow led by two thin stripes at its left edge, with the arrow's
 * shaft starting at 0.15777 of the width. Render reads zero, one or two shape adjustments to size
 * the head and the shaft, and uses fixed fractions for any that are missing. It then fills all
 * three pieces with one brush, outlines them with one pen, and draws the shape's text last.
 */
using RenderTargets;
using Styling4;
using ChartGraphics;
using Adjustments;
using EngineCore;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Gauges.Bars
{
	internal class ArcBarShape : ShapeBase
	{
		internal ArcBarShape(RenderContext context, float left, float top, ShapeStyle style) : base(context, left, top, style)
		{
		}

		internal override void Render()
		{
			float x = base.Left;
			float y = base.Top;
			float width = RenderContext.GetWidth();
			float height = RenderContext.GetHeight();
			float shaftHeight = 0f;
			float headLength = 0f;
			RectangleF bounds = new RectangleF(x, y, width, height);
			GraphicsPath boundsPath = new GraphicsPath();
			boundsPath.AddRectangle(bounds);
			// The brush is built over the whole bounds rectangle, so a gradient runs across the
			// stripes and the arrow as one area.
			Brush brush = GraphicsHelper.CreatePathBrush(RenderContext.GetFill(), boundsPath);
			Pen pen = GraphicsHelper.CreateDashedPen(RenderContext.GetLine());
			bool hasTwoAdjustments = RenderContext.ShapeAdjustments.Values.Count == 2;
			if (hasTwoAdjustments)
			{
				// The value is divided by 21600 to get a fraction of the width. For example, with
				// width 200 and value 16200, headLength is 200 - 150 = 50.
				headLength = width - width * (System.Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
				shaftHeight = height - 2f * (height * System.Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f);
			}
			else
			{
				bool hasOneAdjustment = RenderContext.ShapeAdjustments.Values.Count == 1;
				if (hasOneAdjustment)
				{
					// With a single adjustment, id 327 means the value sizes the head. Any other
					// id sizes the shaft, and the other measure keeps its default.
					bool adjustsHead = ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327;
					if (adjustsHead)
					{
						shaftHeight = height - 2f * (height * 0.27027777f);
						headLength = width - width * (System.Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
					}
					else
					{
						shaftHeight = height - 2f * (height * System.Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
						headLength = width - width * 0.7558333f;
					}
				}
				else
				{
					headLength = width - width * 0.7558333f;
					shaftHeight = height - 2f * (height * 0.27027777f);
				}
			}
			float headStart = width - headLength;
			// For example, with height 100 and shaftHeight 50, shaftTop is 25, and the shaft spans
			// y+25 to y+75.
			float shaftTop = (height - shaftHeight) / 2f;
			float shaftThickness = height - 2f * shaftTop;
			float scale = width;
			// The stripe offsets and widths scale with the width only, so a change in height does
			// not move them.
			float firstStripeWidth = 0.03333f * scale;
			float secondStripeWidth = 0.06065f * scale;
			RectangleF firstStripe = new RectangleF(x, y + shaftTop, firstStripeWidth, shaftThickness);
			RectangleF secondStripe = new RectangleF(x + 0.06444f * scale, y + shaftTop, secondStripeWidth, shaftThickness);
			PointF[] points = new PointF[7];
			GraphicsPath arrowPath = new GraphicsPath();
			// The points run clockwise from the shaft's top-left, through the head's top, tip and
			// bottom, to the shaft's bottom-left.
			points[0] = new PointF(x + 0.15777f * scale, y + shaftTop);
			points[1] = new PointF(x + headStart, y + shaftTop);
			points[2] = new PointF(x + headStart, y);
			points[3] = new PointF(x + width, y + height / 2f);
			points[4] = new PointF(x + headStart, y + height);
			points[5] = new PointF(x + headStart, y + height - shaftTop);
			points[6] = new PointF(x + 0.15777f * scale, y + height - shaftTop);
			arrowPath.AddPolygon(points);
			// Filling comes before outlining so that the pen strokes lie on top of the fill.
			bool hasFill = !RenderContext.GetFill().IsNone();
			if (hasFill)
			{
				Canvas.FillRectangle(brush, firstStripe);
				Canvas.FillRectangle(brush, secondStripe);
				Canvas.FillPath(brush, arrowPath);
			}
			bool hasLine = !RenderContext.GetLine().IsNone();
			if (hasLine)
			{
				Canvas.DrawRectangle(pen, x, y + shaftTop, firstStripeWidth, shaftThickness);
				Canvas.DrawRectangle(pen, x + 0.06444f * scale, y + shaftTop, secondStripeWidth, shaftThickness);
				Canvas.DrawPath(pen, arrowPath);
			}
			DrawText();
		}
	}
}
