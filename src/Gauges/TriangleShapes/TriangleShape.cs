/*
 * Builds a closed right-triangle path covering half of the given size at OriginX/OriginY, with the
 * preset type picking which corner holds the right angle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;
using EngineCore;
using Styling4;

namespace Gauges.TriangleShapes
{
	internal class TriangleShape : ShapeBase
	{
		internal TriangleShape(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
		{
		}

		internal override GraphicsPath BuildPath(RectangleF bounds)
		{
			GraphicsPath graphicsPath = new GraphicsPath();
			PointF[] array = new PointF[3];
			// The right angle is at bottom-left for 1, top-left for 2, top-right for 3 and
			// bottom-right for 4. Any other type leaves all three points at (0,0), and the path
			// has no area.
			switch (ShapeContext.PresetType)
			{
			case 1:
				array[0] = new PointF(base.OriginX, base.OriginY);
				array[1] = new PointF(bounds.Width + base.OriginX, bounds.Height + base.OriginY);
				array[2] = new PointF(base.OriginX, bounds.Height + base.OriginY);
				break;
			case 2:
				array[0] = new PointF(base.OriginX, base.OriginY);
				array[1] = new PointF(bounds.Width + base.OriginX, base.OriginY);
				array[2] = new PointF(base.OriginX, bounds.Height + base.OriginY);
				break;
			case 3:
				array[0] = new PointF(base.OriginX, base.OriginY);
				array[1] = new PointF(bounds.Width + base.OriginX, base.OriginY);
				array[2] = new PointF(bounds.Width + base.OriginX, bounds.Height + base.OriginY);
				break;
			case 4:
				array[0] = new PointF(bounds.Width + base.OriginX, base.OriginY);
				array[1] = new PointF(bounds.Width + base.OriginX, bounds.Height + base.OriginY);
				array[2] = new PointF(base.OriginX, bounds.Height + base.OriginY);
				break;
			}
			// The three edges are added in order, and CloseFigure marks the figure closed so that
			// the outline joins back at the first point.
			graphicsPath.AddLine(array[0], array[1]);
			graphicsPath.AddLine(array[1], array[2]);
			graphicsPath.AddLine(array[2], array[0]);
			graphicsPath.CloseFigure();
			return graphicsPath;
		}
	}
}
