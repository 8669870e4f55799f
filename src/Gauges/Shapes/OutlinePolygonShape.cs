/*
 * Builds the outline path of a block arrow inside a given rectangle. BuildOutline works out the
 * head start and the shaft height from zero, one or two shape adjustments, dividing each value by
 * 21600 to get a fraction, and uses fixed fractions for any value that is missing. Degenerate
 * sizes give either a set of open lines or a plain triangle. Otherwise, RenderContext.Direction
 * selects a seven-point arrow that points right for values 1 and 2 and left for values 3 and 4.
 */
using RenderTargets;
using Styling4;
using Adjustments;
using EngineCore;
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Gauges.Shapes
{
	internal class OutlinePolygonShape : ShapeBase
	{
		internal OutlinePolygonShape(RenderContext context, float left, float top, ShapeStyle style) : base(context, left, top, style)
		{
		}

		internal override GraphicsPath BuildOutline(RectangleF bounds)
		{
			// Every branch below overwrites both starting values.
			float shaftHeight = 1f;
			float headStart = 1f;
			PointF[] points = new PointF[7];
			GraphicsPath graphicsPath = new GraphicsPath();
			int count = RenderContext.ShapeAdjustments.Values.Count;
			// A count of zero, or of more than two, uses the default head start and shaft height.
			if (count != 1)
			{
				if (count != 2)
				{
					shaftHeight = bounds.Height - 2f * (bounds.Height * 0.2336574f);
					headStart = bounds.Width * 0.74703705f;
				}
				else
				{
					// The head start is measured from the left edge. For example, value 16200 with
					// width 200 gives 150, and value 5400 with height 100 gives shaftHeight 100 -
					// 50 = 50.
					headStart = System.Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f * bounds.Width;
					shaftHeight = bounds.Height - 2f * (System.Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f * bounds.Height);
				}
			}
			else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327)
			{
				// A single adjustment whose id is 327 sets only the head start, and the shaft
				// keeps its default.
				headStart = System.Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f * bounds.Width;
				shaftHeight = bounds.Height - 2f * (bounds.Height * 0.2336574f);
			}
			else
			{
				// A single adjustment with any other id sets only the shaft height.
				headStart = bounds.Width * 0.74703705f;
				shaftHeight = bounds.Height - 2f * (System.Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f * bounds.Height);
			}
			// With no shaft and the head start at the right edge, the shape is three open lines
			// meeting at the right-middle point: one from the left-middle point, one from the
			// top-right corner and one from the bottom-right corner. It is returned before any
			// CloseFigure.
			bool collapsedToLines = shaftHeight <= 0f && headStart == bounds.Width;
			if (collapsedToLines)
			{
				points[0] = new PointF(bounds.X, bounds.Height / 2f + bounds.Y);
				points[1] = new PointF(bounds.Width + bounds.X, bounds.Y);
				points[2] = new PointF(bounds.Width + bounds.X, bounds.Height / 2f + bounds.Y);
				points[3] = new PointF(bounds.Width + bounds.X, bounds.Height + bounds.Y);
				graphicsPath.AddLine(points[0], points[2]);
				graphicsPath.AddLine(points[1], points[2]);
				graphicsPath.AddLine(points[2], points[3]);
				return graphicsPath;
			}
			// With no shaft and the head start at or before the left edge, the head fills the
			// whole box, giving a closed triangle whose tip is at the right middle.
			bool collapsedToTriangle = shaftHeight <= 0f && headStart <= 0f;
			if (collapsedToTriangle)
			{
				points[0] = new PointF(bounds.X, bounds.Y);
				points[1] = new PointF(bounds.Width + bounds.X, bounds.Height / 2f + bounds.Y);
				points[2] = new PointF(bounds.X, bounds.Height + bounds.Y);
				graphicsPath.AddLine(points[0], points[1]);
				graphicsPath.AddLine(points[1], points[2]);
				graphicsPath.AddLine(points[2], points[0]);
				return graphicsPath;
			}
			switch (RenderContext.Direction)
			{
			case 1:
			case 2:
				// The shaft edges sit (height - shaftHeight) / 2 from the top and from the bottom.
				// For example, height 100 and shaftHeight 50 put them at y+25 and y+75.
				points[0] = new PointF(bounds.X, (bounds.Height - shaftHeight) / 2f + bounds.Y);
				points[1] = new PointF(headStart + bounds.X, (bounds.Height - shaftHeight) / 2f + bounds.Y);
				points[2] = new PointF(headStart + bounds.X, bounds.Y);
				points[3] = new PointF(bounds.Width + bounds.X, bounds.Height / 2f + bounds.Y);
				points[4] = new PointF(headStart + bounds.X, bounds.Height + bounds.Y);
				points[5] = new PointF(headStart + bounds.X, bounds.Height - (bounds.Height - shaftHeight) / 2f + bounds.Y);
				points[6] = new PointF(bounds.X, bounds.Height - (bounds.Height - shaftHeight) / 2f + bounds.Y);
				break;
			case 3:
				// For a left-pointing arrow, the tip is at the left middle, the head's base is at
				// x + width - headStart, and the shaft runs from that base to the right edge.
				points[0] = new PointF(bounds.X, bounds.Height / 2f + bounds.Y);
				points[1] = new PointF(bounds.Width - headStart + bounds.X, bounds.Y);
				points[2] = new PointF(bounds.Width - headStart + bounds.X, (bounds.Height - shaftHeight) / 2f + bounds.Y);
				points[3] = new PointF(bounds.Width + bounds.X, (bounds.Height - shaftHeight) / 2f + bounds.Y);
				points[4] = new PointF(bounds.Width + bounds.X, (bounds.Height - shaftHeight) / 2f + shaftHeight + bounds.Y);
				points[5] = new PointF(bounds.Width - headStart + bounds.X, bounds.Height - (bounds.Height - shaftHeight) / 2f + bounds.Y);
				points[6] = new PointF(bounds.Width - headStart + bounds.X, bounds.Height + bounds.Y);
				break;
			case 4:
				points[0] = new PointF(bounds.X, bounds.Height / 2f + bounds.Y);
				points[1] = new PointF(bounds.Width - headStart + bounds.X, bounds.Y);
				points[2] = new PointF(bounds.Width - headStart + bounds.X, (bounds.Height - shaftHeight) / 2f + bounds.Y);
				points[3] = new PointF(bounds.Width + bounds.X, (bounds.Height - shaftHeight) / 2f + bounds.Y);
				points[4] = new PointF(bounds.Width + bounds.X, (bounds.Height - shaftHeight) / 2f + shaftHeight + bounds.Y);
				points[5] = new PointF(bounds.Width - headStart + bounds.X, bounds.Height - (bounds.Height - shaftHeight) / 2f + bounds.Y);
				points[6] = new PointF(bounds.Width - headStart + bounds.X, bounds.Height + bounds.Y);
				break;
			}
			// The seven segments join into one figure. CloseFigure marks it as closed, so the pen
			// also draws the corner at points[0].
			graphicsPath.AddLine(points[0], points[1]);
			graphicsPath.AddLine(points[1], points[2]);
			graphicsPath.AddLine(points[2], points[3]);
			graphicsPath.AddLine(points[3], points[4]);
			graphicsPath.AddLine(points[4], points[5]);
			graphicsPath.AddLine(points[5], points[6]);
			graphicsPath.AddLine(points[6], points[0]);
			graphicsPath.CloseFigure();
			return graphicsPath;
		}
	}
}
