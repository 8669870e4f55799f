/*
 * Builds a horizontal double-headed arrow outline: a band of height bandHeight centred vertically,
 * with an arrowhead reaching the full height at each end. BuildPath turns up to two adjustment
 * values from the inherited RenderContext into edgeX and bandHeight, falling back to fixed
 * fractions when they are absent. edgeX is the x of the right head's base, and bounds.Width -
 * edgeX is the mirrored base of the left head. Two combinations of those values with a band of
 * zero or negative height return simpler paths early. Otherwise ten points joined by lines form a
 * single closed figure.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Adjustments;
using RenderTargets;
using EngineCore;
using Styling4;

namespace BandShapes
{
	internal class FoldedBandShape : ShapeBase
	{
		internal FoldedBandShape(RenderContext context, float x, float y, ShapeStyle style)
			: base(context, x, y, style)
		{
		}

		internal override GraphicsPath BuildPath(RectangleF bounds)
		{
			// Both start at 1, but every branch of the following switch overwrites them.
			float bandHeight = 1f;
			float edgeX = 1f;
			PointF[] points = new PointF[10];
			GraphicsPath path = new GraphicsPath();
			switch (RenderContext.ShapeAdjustments.Values.Count)
			{
			case 1:
				// With one adjustment, id 327 sets edgeX to the width minus value/21600 of it. Any
				// other id instead removes twice value/21600 of the height from bandHeight.
				if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327)
				{
					edgeX = bounds.Width - Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f * bounds.Width;
					bandHeight = bounds.Height - 2f * (bounds.Height * 0.2336574f);
				}
				else
				{
					edgeX = bounds.Width * 0.74703705f;
					bandHeight = bounds.Height - 2f * (Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f * bounds.Height);
				}
				break;
			case 2:
				// With two adjustments the ids are not checked: the first value always sets edgeX
				// and the second sets bandHeight.
				edgeX = bounds.Width - Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f * bounds.Width;
				bandHeight = bounds.Height - 2f * (Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f * bounds.Height);
				break;
			default:
				// By default, 0.2336574 of the height is removed from each side, leaving a band of
				// about 53% of the height, and edgeX sits at 0.74703705 of the width.
				bandHeight = bounds.Height - 2f * (bounds.Height * 0.2336574f);
				edgeX = bounds.Width * 0.74703705f;
				break;
			}
			// edgeX equals the width only when its adjustment value is 0. Together with a band of
			// zero or negative height, for example two adjustments of 0 and 10800, this branch
			// returns an open path made of a centre line plus the right edge.
			if (bandHeight <= 0f && edgeX == bounds.Width)
			{
				// Points in this method are offset by Left and Top, not by bounds.X and
				// bounds.Y.
				points[0] = new PointF(0f + Left, bounds.Height / 2f + Top);
				points[1] = new PointF(bounds.Width + Left, 0f + Top);
				points[2] = new PointF(bounds.Width + Left, bounds.Height / 2f + Top);
				points[3] = new PointF(bounds.Width + Left, bounds.Height + Top);
				path.AddLine(points[0], points[2]);
				// This line starts away from the previous end point, so GraphicsPath adds a
				// connecting segment from points[2] to points[1] before drawing it.
				path.AddLine(points[1], points[2]);
				path.AddLine(points[2], points[3]);
				return path;
			}
			// edgeX at or below 0 needs an adjustment value of at least 21600. With no band, the
			// outline becomes a right-pointing triangle whose third line returns to the start
			// instead of calling CloseFigure.
			if (bandHeight <= 0f && edgeX <= 0f)
			{
				points[0] = new PointF(0f + Left, 0f + Top);
				points[1] = new PointF(bounds.Width + Left, bounds.Height / 2f + Top);
				points[2] = new PointF(0f + Left, bounds.Height + Top);
				path.AddLine(points[0], points[1]);
				path.AddLine(points[1], points[2]);
				path.AddLine(points[2], points[0]);
				return path;
			}
			// All four listed PresetType values build the same outline.
			switch (RenderContext.PresetType)
			{
			case 1:
				// Example with a 200 by 100 rectangle, default values and Left = Top = 0: edgeX is
				// about 149.41 and the band runs from y 23.37 to 76.63. The points start (0,50),
				// (50.59,0), (50.59,23.37) and (149.41,23.37).
				points[0] = new PointF(0f + Left, bounds.Height / 2f + Top);
				points[1] = new PointF(bounds.Width - edgeX + Left, 0f + Top);
				points[2] = new PointF(bounds.Width - edgeX + Left, (bounds.Height - bandHeight) / 2f + Top);
				points[3] = new PointF(edgeX + Left, (bounds.Height - bandHeight) / 2f + Top);
				points[4] = new PointF(edgeX + Left, 0f + Top);
				points[5] = new PointF(bounds.Width + Left, bounds.Height / 2f + Top);
				points[6] = new PointF(edgeX + Left, bounds.Height + Top);
				points[7] = new PointF(edgeX + Left, (bounds.Height - bandHeight) / 2f + bandHeight + Top);
				points[8] = new PointF(bounds.Width - edgeX + Left, (bounds.Height - bandHeight) / 2f + bandHeight + Top);
				points[9] = new PointF(bounds.Width - edgeX + Left, bounds.Height + Top);
				break;
			case 2:
				points[0] = new PointF(0f + Left, bounds.Height / 2f + Top);
				points[1] = new PointF(bounds.Width - edgeX + Left, 0f + Top);
				points[2] = new PointF(bounds.Width - edgeX + Left, (bounds.Height - bandHeight) / 2f + Top);
				points[3] = new PointF(edgeX + Left, (bounds.Height - bandHeight) / 2f + Top);
				points[4] = new PointF(edgeX + Left, 0f + Top);
				points[5] = new PointF(bounds.Width + Left, bounds.Height / 2f + Top);
				points[6] = new PointF(edgeX + Left, bounds.Height + Top);
				points[7] = new PointF(edgeX + Left, (bounds.Height - bandHeight) / 2f + bandHeight + Top);
				points[8] = new PointF(bounds.Width - edgeX + Left, (bounds.Height - bandHeight) / 2f + bandHeight + Top);
				points[9] = new PointF(bounds.Width - edgeX + Left, bounds.Height + Top);
				break;
			case 3:
				points[0] = new PointF(0f + Left, bounds.Height / 2f + Top);
				points[1] = new PointF(bounds.Width - edgeX + Left, 0f + Top);
				points[2] = new PointF(bounds.Width - edgeX + Left, (bounds.Height - bandHeight) / 2f + Top);
				points[3] = new PointF(edgeX + Left, (bounds.Height - bandHeight) / 2f + Top);
				points[4] = new PointF(edgeX + Left, 0f + Top);
				points[5] = new PointF(bounds.Width + Left, bounds.Height / 2f + Top);
				points[6] = new PointF(edgeX + Left, bounds.Height + Top);
				points[7] = new PointF(edgeX + Left, (bounds.Height - bandHeight) / 2f + bandHeight + Top);
				points[8] = new PointF(bounds.Width - edgeX + Left, (bounds.Height - bandHeight) / 2f + bandHeight + Top);
				points[9] = new PointF(bounds.Width - edgeX + Left, bounds.Height + Top);
				break;
			case 4:
				points[0] = new PointF(0f + Left, bounds.Height / 2f + Top);
				points[1] = new PointF(bounds.Width - edgeX + Left, 0f + Top);
				points[2] = new PointF(bounds.Width - edgeX + Left, (bounds.Height - bandHeight) / 2f + Top);
				points[3] = new PointF(edgeX + Left, (bounds.Height - bandHeight) / 2f + Top);
				points[4] = new PointF(edgeX + Left, 0f + Top);
				points[5] = new PointF(bounds.Width + Left, bounds.Height / 2f + Top);
				points[6] = new PointF(edgeX + Left, bounds.Height + Top);
				points[7] = new PointF(edgeX + Left, (bounds.Height - bandHeight) / 2f + bandHeight + Top);
				points[8] = new PointF(bounds.Width - edgeX + Left, (bounds.Height - bandHeight) / 2f + bandHeight + Top);
				points[9] = new PointF(bounds.Width - edgeX + Left, bounds.Height + Top);
				break;
			}
			// The lines run from the left tip over the top to the right tip and back along the
			// bottom. The last one returns to points[0], and CloseFigure then marks the figure
			// closed.
			path.AddLine(points[0], points[1]);
			path.AddLine(points[1], points[2]);
			path.AddLine(points[2], points[3]);
			path.AddLine(points[3], points[4]);
			path.AddLine(points[4], points[5]);
			path.AddLine(points[5], points[6]);
			path.AddLine(points[6], points[7]);
			path.AddLine(points[7], points[8]);
			path.AddLine(points[8], points[9]);
			path.AddLine(points[9], points[0]);
			path.CloseFigure();
			return path;
		}
	}
}
