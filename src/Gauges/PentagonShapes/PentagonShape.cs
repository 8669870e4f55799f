/*
 * Builds a closed five-sided path that fills the given size and points up or down by preset type.
 * Only the size of bounds is used, and the position comes from OriginX/OriginY.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;
using EngineCore;
using Styling4;

namespace Gauges.PentagonShapes
{
	internal class PentagonShape : ShapeBase
	{
		internal PentagonShape(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
		{
		}

		internal override GraphicsPath BuildPath(RectangleF bounds)
		{
			GraphicsPath graphicsPath = new GraphicsPath();
			PointF[] array = new PointF[5];
			// Preset types outside 1 to 4 leave all five points at (0,0), so the path has no area.
			switch (ShapeContext.PresetType)
			{
			// Pointing down: a flat top edge from 0.19 to 0.81 of the width, side corners at 0.62
			// of the height, and the tip at bottom center.
			case 2:
			case 3:
				array[0] = new PointF(base.OriginX + bounds.Width / 2f * 0.38f, base.OriginY);
				array[1] = new PointF(bounds.Width / 2f + bounds.Width / 2f * 0.62f + base.OriginX, base.OriginY);
				array[2] = new PointF(bounds.Width + base.OriginX, bounds.Height / 2f + bounds.Height / 2f * 0.24f + base.OriginY);
				array[3] = new PointF(bounds.Width / 2f + base.OriginX, base.OriginY + bounds.Height);
				array[4] = new PointF(base.OriginX, bounds.Height / 2f + bounds.Height / 2f * 0.24f + base.OriginY);
				break;
			// Pointing up: the tip at top center, side corners at 0.38 of the height, and a flat
			// bottom edge from 0.19 to 0.81 of the width.
			case 1:
			case 4:
				array[0] = new PointF(bounds.Width / 2f + base.OriginX, base.OriginY);
				array[1] = new PointF(bounds.Width + base.OriginX, bounds.Height / 2f - bounds.Height / 2f * 0.24f + base.OriginY);
				array[2] = new PointF(bounds.Width / 2f + bounds.Width / 2f * 0.62f + base.OriginX, bounds.Height + base.OriginY);
				array[3] = new PointF(bounds.Width / 2f - bounds.Width / 2f * 0.62f + base.OriginX, bounds.Height + base.OriginY);
				array[4] = new PointF(base.OriginX, bounds.Height / 2f - bounds.Height / 2f * 0.24f + base.OriginY);
				break;
			}
			graphicsPath.AddLine(array[0], array[1]);
			graphicsPath.AddLine(array[1], array[2]);
			graphicsPath.AddLine(array[2], array[3]);
			graphicsPath.AddLine(array[3], array[4]);
			graphicsPath.AddLine(array[4], array[0]);
			graphicsPath.CloseFigure();
			return graphicsPath;
		}
	}
}
