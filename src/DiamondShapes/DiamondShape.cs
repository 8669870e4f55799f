/*
 * Builds a closed diamond path whose corners are the midpoints of the four sides of a box at Left
 * and Top.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;

namespace DiamondShapes
{
	internal class DiamondShape : ShapeBase
	{
		internal DiamondShape(RenderTargets.RenderContext a, float b, float c, ShapeStyle e)
			: base(a, b, c, e)
		{
		}

		internal override GraphicsPath CreatePath(RectangleF a)
		{
			var graphicsPath = new GraphicsPath();
			var array = new PointF[4];
			// Only the width and height of the rectangle argument are used. The position comes
			// from the shape's Left and Top, not from its X and Y.
			array[0] = new PointF(a.Width / 2f + Left, Top);
			array[1] = new PointF(a.Width + Left, a.Height / 2f + Top);
			array[2] = new PointF(a.Width / 2f + Left, a.Height + Top);
			array[3] = new PointF(Left, a.Height / 2f + Top);
			graphicsPath.AddLine(array[0], array[1]);
			graphicsPath.AddLine(array[1], array[2]);
			graphicsPath.AddLine(array[2], array[3]);
			graphicsPath.AddLine(array[3], array[0]);
			graphicsPath.CloseFigure();
			return graphicsPath;
		}
	}
}
