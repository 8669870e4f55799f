/*
 * Builds a closed 18-vertex outline inside a given rectangle: a horizontal bar with an arrowhead
 * at its left and right ends, crossed by a vertical bar that runs the full height with flat ends.
 * BuildPath reads the shape adjustments from the inherited RenderContext and turns each value into
 * a fraction of the width or height by dividing it by 21600. Any inset the adjustments do not
 * supply falls back to a fixed fraction. From the four insets it then derives the bar sizes and
 * head sizes, adds the vertices as one polygon to a new GraphicsPath, and returns that path.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Adjustments;
using RenderTargets;
using EngineCore;
using Styling4;

namespace ArrowShapes
{
	/// <summary>
	/// Only BuildPath is overridden, and it reads RenderContext.ShapeAdjustments each time it runs,
	/// so the geometry follows whatever adjustments are present at that call.
	/// </summary>
	internal class CrossShape : ShapeBase
	{
		/// <summary>
		/// Passes every argument unchanged to ShapeBase; this class adds no state of its own.
		/// </summary>
		internal CrossShape(RenderContext context, float x, float y, ShapeStyle style)
			: base(context, x, y, style)
		{
		}

		/// <summary>
		/// Works in two steps. First it fills sideInset, headInset, headDepth and barInset from the
		/// adjustments or from defaults. Then it places every vertex relative to bounds.X and
		/// bounds.Y using only those four values.
		/// </summary>
		internal override GraphicsPath BuildPath(RectangleF bounds)
		{
			GraphicsPath path = new GraphicsPath();
			// All eight values start at 0. For a count of 2 or 3 whose id sequence matches no
			// listed branch, the four insets stay 0, and the polygon then traces the whole bounds
			// rectangle.
			float verticalBarWidth = 0f;
			float headHalfHeight = 0f;
			float horizontalBarHeight = 0f;
			float headLength = 0f;
			float sideInset = 0f;
			float headInset = 0f;
			float headDepth = 0f;
			float barInset = 0f;
			// Index 0 is the left tip and index 9 is the right tip. Indices 4 and 5 are the top
			// end of the vertical bar, and indices 13 and 14 are its bottom end.
			PointF[] points = new PointF[18];
			// Ids 327, 328, 329 and 330 select sideInset, headInset, headDepth and barInset. For
			// counts 2 and 3 the ids must appear in ascending order in one of the listed
			// combinations.
			switch (RenderContext.ShapeAdjustments.Values.Count)
			{
			case 1:
				// With one adjustment, its id picks the single inset it overrides, and any id
				// other than 327 to 329 is taken as barInset.
				if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327)
				{
					sideInset = bounds.Width * (Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
					// Default fractions for insets not overridden are headInset 5200/21600 of the
					// height, headDepth 2630/21600 of the width, and barInset 8193/21600 of the
					// height; sideInset defaults to 0.25462964 of the width.
					headInset = bounds.Height * 5200f / 21600f;
					headDepth = bounds.Width * 2630f / 21600f;
					barInset = bounds.Height * 8193f / 21600f;
				}
				else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 328)
				{
					sideInset = bounds.Width * 0.25462964f;
					headInset = bounds.Height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
					headDepth = bounds.Width * 2630f / 21600f;
					barInset = bounds.Height * 8193f / 21600f;
				}
				else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 329)
				{
					sideInset = bounds.Width * 0.25462964f;
					headInset = bounds.Height * 5200f / 21600f;
					headDepth = bounds.Width * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
					barInset = bounds.Height * 8193f / 21600f;
				}
				else
				{
					sideInset = bounds.Width * 0.25462964f;
					headInset = bounds.Height * 5200f / 21600f;
					headDepth = bounds.Width * 2630f / 21600f;
					barInset = bounds.Height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
				}
				break;
			case 2:
				// All six ascending pairs of the four ids are recognized, and in each one the
				// first value feeds the lower-numbered inset.
				if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 328)
				{
					sideInset = bounds.Width * (Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
					headInset = bounds.Height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
					headDepth = bounds.Width * 2630f / 21600f;
					barInset = bounds.Height * 8193f / 21600f;
				}
				else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 329)
				{
					sideInset = bounds.Width * (Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
					headInset = bounds.Height * 5200f / 21600f;
					headDepth = bounds.Width * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
					barInset = bounds.Height * 8193f / 21600f;
				}
				else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 330)
				{
					sideInset = bounds.Width * (Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
					headInset = bounds.Height * 5200f / 21600f;
					headDepth = bounds.Width * 2630f / 21600f;
					barInset = bounds.Height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
				}
				else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 328 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 329)
				{
					sideInset = bounds.Width * 0.25462964f;
					headInset = bounds.Height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
					headDepth = bounds.Width * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
					barInset = bounds.Height * 8193f / 21600f;
				}
				else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 328 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 330)
				{
					sideInset = bounds.Width * 0.25462964f;
					headInset = bounds.Height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
					headDepth = bounds.Width * 2630f / 21600f;
					barInset = bounds.Height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
				}
				else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 329 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 330)
				{
					sideInset = bounds.Width * 0.25462964f;
					headInset = bounds.Height * 5200f / 21600f;
					headDepth = bounds.Width * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
					barInset = bounds.Height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
				}
				break;
			case 3:
				// The four branches cover every ascending triple of the four ids; the 327, 328,
				// 330 triple is simply tested last.
				if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 328 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetId() == 329)
				{
					sideInset = bounds.Width * (Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
					headInset = bounds.Height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
					headDepth = bounds.Width * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetValue()) / 21600f;
					barInset = bounds.Height * 8193f / 21600f;
				}
				else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 329 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetId() == 330)
				{
					sideInset = bounds.Width * (Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
					headInset = bounds.Height * 5200f / 21600f;
					headDepth = bounds.Width * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
					barInset = bounds.Height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetValue()) / 21600f;
				}
				else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 328 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 329 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetId() == 330)
				{
					sideInset = bounds.Width * 0.25462964f;
					headInset = bounds.Height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
					headDepth = bounds.Width * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
					barInset = bounds.Height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetValue()) / 21600f;
				}
				else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 328 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetId() == 330)
				{
					sideInset = bounds.Width * (Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
					headInset = bounds.Height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
					headDepth = bounds.Width * 2630f / 21600f;
					barInset = bounds.Height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetValue()) / 21600f;
				}
				break;
			// Taken for a count of 0 and for any count above 4. Its position ahead of case 4 has
			// no effect on matching.
			default:
				sideInset = bounds.Width * 0.25462964f;
				headInset = bounds.Height * 5200f / 21600f;
				headDepth = bounds.Width * 2630f / 21600f;
				barInset = bounds.Height * 8193f / 21600f;
				break;
			// With four adjustments the values are taken purely by position, and GetId is not
			// checked.
			case 4:
				sideInset = bounds.Width * (Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
				headInset = bounds.Height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
				headDepth = bounds.Width * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetValue()) / 21600f;
				barInset = bounds.Height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[3]).GetValue()) / 21600f;
				break;
			}
			// Each bar size is what remains after removing its inset from both sides, so an inset
			// of half the dimension gives a bar of zero size. headHalfHeight is measured from the
			// vertical centre line.
			horizontalBarHeight = bounds.Height - barInset * 2f;
			headHalfHeight = bounds.Height / 2f - headInset;
			// The head reaches inward from the outer edge by headDepth, measured the same way on
			// both sides.
			headLength = headDepth;
			verticalBarWidth = bounds.Width - sideInset * 2f;
			// Example with bounds (0,0,216,216) and no adjustments: sideInset is about 55,
			// headInset 52, headDepth 26.3 and barInset 81.93. That gives point 0 at (0,108),
			// point 1 at (26.3,52), point 2 at (26.3,81.93), point 3 at (55,81.93) and point 4 at
			// (55,0).
			points[0] = new PointF(bounds.X, bounds.Y + bounds.Height / 2f);
			points[1] = new PointF(bounds.X + headLength, bounds.Y + bounds.Height / 2f - headHalfHeight);
			points[2] = new PointF(bounds.X + headLength, bounds.Y + bounds.Height / 2f - horizontalBarHeight / 2f);
			// (bounds.Width - verticalBarWidth) / 2 equals sideInset. Points 3, 4, 14 and 15
			// therefore lie sideInset in from the left edge, and points 5, 6, 12 and 13 lie
			// sideInset in from the right edge.
			points[3] = new PointF(bounds.X + (bounds.Width - verticalBarWidth) / 2f, bounds.Y + bounds.Height / 2f - horizontalBarHeight / 2f);
			points[4] = new PointF(bounds.X + (bounds.Width - verticalBarWidth) / 2f, bounds.Y);
			points[5] = new PointF(bounds.X + (bounds.Width - verticalBarWidth) / 2f + verticalBarWidth, bounds.Y);
			points[6] = new PointF(bounds.X + (bounds.Width - verticalBarWidth) / 2f + verticalBarWidth, bounds.Y + bounds.Height / 2f - horizontalBarHeight / 2f);
			// Points 7 to 11 mirror points 1 to 3 and 15 to 17 across the vertical centre, forming
			// the right arrowhead.
			points[7] = new PointF(bounds.X + bounds.Width - headLength, bounds.Y + bounds.Height / 2f - horizontalBarHeight / 2f);
			points[8] = new PointF(bounds.X + bounds.Width - headLength, bounds.Y + bounds.Height / 2f - headHalfHeight);
			points[9] = new PointF(bounds.X + bounds.Width, bounds.Y + bounds.Height / 2f);
			points[10] = new PointF(bounds.X + bounds.Width - headLength, bounds.Y + bounds.Height / 2f + headHalfHeight);
			// Centre minus half the bar height plus the full bar height is the lower edge of the
			// horizontal bar, which is bounds.Y + bounds.Height - barInset.
			points[11] = new PointF(bounds.X + bounds.Width - headLength, bounds.Y + bounds.Height / 2f - horizontalBarHeight / 2f + horizontalBarHeight);
			points[12] = new PointF(bounds.X + (bounds.Width - verticalBarWidth) / 2f + verticalBarWidth, bounds.Y + bounds.Height / 2f - horizontalBarHeight / 2f + horizontalBarHeight);
			points[13] = new PointF(bounds.X + (bounds.Width - verticalBarWidth) / 2f + verticalBarWidth, bounds.Y + bounds.Height);
			points[14] = new PointF(bounds.X + (bounds.Width - verticalBarWidth) / 2f, bounds.Y + bounds.Height);
			points[15] = new PointF(bounds.X + (bounds.Width - verticalBarWidth) / 2f, bounds.Y + bounds.Height / 2f - horizontalBarHeight / 2f + horizontalBarHeight);
			points[16] = new PointF(bounds.X + headLength, bounds.Y + bounds.Height / 2f - horizontalBarHeight / 2f + horizontalBarHeight);
			points[17] = new PointF(bounds.X + headLength, bounds.Y + bounds.Height / 2f + headHalfHeight);
			// AddPolygon closes the figure from point 17 back to point 0, so no CloseFigure call
			// is needed.
			path.AddPolygon(points);
			return path;
		}
	}
}
