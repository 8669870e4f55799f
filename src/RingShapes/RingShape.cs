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

		/// <summary>
		/// Builds a ring from two ellipses. Under the default Alternate fill mode, the space
		/// between them is filled and the hole is not.
		/// </summary>
		internal override GraphicsPath CreatePath(RectangleF a)
		{
			var left = pDnoXbw3Z;
			var top = uqfc7CLWq;
			var x = ama.method_7().Width;
			var x2 = ama.method_7().Height;
			float num;
			// The first adjustment is the ring thickness as a fraction of the size, scaled by
			// 21600. The default is 0.25.
			if (ama.X0wN7CuYMH.Values.Count > 0)
			{
				num = Convert.ToSingle(((ShapeAdjustment)ama.X0wN7CuYMH.Values[0]).GetValue()) / 21600f;
			}
			else
			{
				num = 0.25f;
			}
			var graphicsPath = new GraphicsPath();
			var rect = new RectangleF(left, top, x, x2);
			graphicsPath.AddEllipse(rect);
			// The inner ellipse is shrunk on each side by num times the width or height. At 0.25
			// on a width of 100, it loses 25 on each side and is 50 wide. At 0.5 or more it
			// collapses or inverts.
			rect.Inflate(-num * x, -num * x2);
			graphicsPath.AddEllipse(rect);
			return graphicsPath;
		}
	}
}
