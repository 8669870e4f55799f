/*
 * Builds the outline of a rectangle with its four corners cut off at 45 degrees. The cut size
 * comes from the first adjustment value, read as a fraction out of 100000 of the shorter side, and
 * falls back to 0.3 of the shorter side when no adjustment value is present.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BevelShapes
{
	internal class BevelRectangleShape : EngineCore.ShapeBase
	{
		internal BevelRectangleShape(RenderTargets.RenderContext canvas, float left, float top, Styling4.ShapeStyle style) : base(canvas, left, top, style)
		{
		}

		internal override GraphicsPath CreatePath(RectangleF bounds)
		{
			GraphicsPath graphicsPath = new GraphicsPath();
			float num;
			if (ShapeContext.AdjustmentValues != null)
			{
				if (ShapeContext.AdjustmentValues.Values.Count > 0)
				{
					// Example: bounds 200 by 80 with an adjustment of 25000 gives 80 * 0.25 = 20
					// units cut from each corner.
					num = Math.Min(bounds.Width, bounds.Height) * (Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f);
				}
				else
				{
					num = Math.Min(bounds.Width, bounds.Height) * 0.3f;
				}
			}
			else
			{
				num = Math.Min(bounds.Width, bounds.Height) * 0.3f;
			}
			// A zero or negative cut leaves no corners to remove, so the plain bounds rectangle is
			// returned instead.
			if (num <= 0f)
			{
				graphicsPath.AddRectangle(bounds);
				graphicsPath.CloseFigure();
				return graphicsPath;
			}
			// The points run clockwise from the top edge, two per side. Each point is offset by
			// num from a corner. Positions are taken from Left and Top, not from bounds.X and
			// bounds.Y.
			PointF[] array = new PointF[8];
			array[0] = new PointF(num + Left, Top);
			array[1] = new PointF(bounds.Width - num + Left, Top);
			array[2] = new PointF(bounds.Width + Left, num + Top);
			array[3] = new PointF(bounds.Width + Left, bounds.Height - num + Top);
			array[4] = new PointF(bounds.Width - num + Left, bounds.Height + Top);
			array[5] = new PointF(num + Left, bounds.Height + Top);
			array[6] = new PointF(Left, bounds.Height - num + Top);
			array[7] = new PointF(Left, num + Top);
			graphicsPath.AddLine(array[0], array[1]);
			graphicsPath.AddLine(array[1], array[2]);
			graphicsPath.AddLine(array[2], array[3]);
			graphicsPath.AddLine(array[3], array[4]);
			graphicsPath.AddLine(array[4], array[5]);
			graphicsPath.AddLine(array[5], array[6]);
			graphicsPath.AddLine(array[6], array[7]);
			graphicsPath.AddLine(array[7], array[0]);
			graphicsPath.CloseFigure();
			return graphicsPath;
		}
	}
}
