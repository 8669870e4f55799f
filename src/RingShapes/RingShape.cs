/*
 * Builds a ring as two ellipses in one path: an outer ellipse filling the style bounds and an
 * inner one inset by an adjustable fraction.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Adjustments;
using EngineCore;
using Styling4;

namespace RingShapes
{
	internal class RingShape : ShapeBase
	{
		internal RingShape(RenderTargets.RenderContext a, float b, float c, ShapeStyle e)
			: base(a, b, c, e)
		{
		}

		internal override GraphicsPath CreatePath(RectangleF a)
		{
			var left = Left;
			var top = Top;
			var x = Style.GetBounds().Width;
			var x2 = Style.GetBounds().Height;
			float num;
			if (Style.ShapeAdjustments.Values.Count > 0)
			{
				// The value is read on a 0 to 21600 scale, as a fraction of the size. For example,
				// 5400 gives 0.25, and on a 200-wide box that is an inset of 50 per side, leaving
				// an inner width of 100. A fraction of 0.5 shrinks the inner ellipse to nothing.
				num = Convert.ToSingle(((ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
			}
			else
			{
				num = 0.25f;
			}
			var graphicsPath = new GraphicsPath();
			var rect = new RectangleF(left, top, x, x2);
			graphicsPath.AddEllipse(rect);
			rect.Inflate(-num * x, -num * x2);
			// Under GraphicsPath's default alternate fill mode, the area enclosed by both ellipses
			// is treated as outside, which leaves the hole when the path is filled.
			graphicsPath.AddEllipse(rect);
			return graphicsPath;
		}
	}
}
