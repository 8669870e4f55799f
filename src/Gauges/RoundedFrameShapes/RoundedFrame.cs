/*
 * Builds a rectangle whose four corners are cut inward by quarter circles centered on the corners
 * themselves. The radius comes from the first adjustment value, and a radius of zero or less
 * yields the plain bounds rectangle.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;
using EngineCore;
using Styling4;

namespace Gauges.RoundedFrameShapes
{
	internal class RoundedFrame : ShapeBase
	{
		internal RoundedFrame(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
		{
		}

		internal override GraphicsPath BuildPath(RectangleF bounds)
		{
			GraphicsPath graphicsPath = new GraphicsPath();
			PointF[] array = new PointF[8];
			float num = 0f;
			bool flag = null != ShapeContext.AdjustmentValues;
			if (flag)
			{
				bool flag2 = ShapeContext.AdjustmentValues.Values.Count > 0;
				if (flag2)
				{
					// The radius is a fraction of the shorter side in units of 100000. Bounds of
					// 200 x 100 with the value 16667 give about 16.7, and the default of 0.13 of
					// the height gives 13.
					num = Math.Min(bounds.Width, bounds.Height) * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f;
				}
				else
				{
					num = bounds.Height * 0.13f;
				}
			}
			else
			{
				num = bounds.Height * 0.13f;
			}
			bool flag3 = num <= 0f;
			if (flag3)
			{
				// This branch keeps the X and Y of bounds, while the scooped branch takes its
				// position from OriginX/OriginY.
				graphicsPath.AddRectangle(bounds);
				graphicsPath.CloseFigure();
				return graphicsPath;
			}
			float num2 = num * 2f;
			SizeF size = new SizeF(num2, num2);
			// Moving bounds to the origin minus the radius, with its size unchanged, centers the
			// 2r square rect on the top-left corner. bounds.Right and bounds.Bottom then center it
			// on each of the other corners.
			bounds.X = -num + base.OriginX;
			bounds.Y = -num + base.OriginY;
			RectangleF rect = new RectangleF(bounds.Location, size);
			array[0] = new PointF(num + base.OriginX, base.OriginY);
			array[1] = new PointF(bounds.Width - num + base.OriginX, base.OriginY);
			array[2] = new PointF(bounds.Width + base.OriginX, num + base.OriginY);
			array[3] = new PointF(bounds.Width + base.OriginX, bounds.Height - num + base.OriginY);
			array[4] = new PointF(bounds.Width - num + base.OriginX, bounds.Height + base.OriginY);
			array[5] = new PointF(num + base.OriginX, bounds.Height + base.OriginY);
			array[6] = new PointF(base.OriginX, bounds.Height - num + base.OriginY);
			array[7] = new PointF(base.OriginX, num + base.OriginY);
			// Edges and arcs run clockwise from the left edge. Each arc sweeps -90 degrees so it
			// turns into the shape, and rect moves by one coordinate before each arc to reach the
			// next corner.
			graphicsPath.AddLine(array[6], array[7]);
			graphicsPath.AddArc(rect, 90f, -90f);
			graphicsPath.AddLine(array[0], array[1]);
			rect.X = bounds.Right;
			graphicsPath.AddArc(rect, 180f, -90f);
			graphicsPath.AddLine(array[2], array[3]);
			rect.Y = bounds.Bottom;
			graphicsPath.AddArc(rect, 270f, -90f);
			graphicsPath.AddLine(array[4], array[5]);
			rect.X = bounds.Left;
			graphicsPath.AddArc(rect, 360f, -90f);
			graphicsPath.AddLine(array[6], array[7]);
			return graphicsPath;
		}
	}
}
