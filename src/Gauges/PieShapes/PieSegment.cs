/*
 * Builds a pie wedge inside the ellipse of the given size at OriginX/OriginY, with start and end
 * angles read from the adjustment values.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;
using EngineCore;
using Styling4;

namespace Gauges.PieShapes
{
	internal class PieSegment : ShapeBase
	{
		internal PieSegment(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
		{
		}

		internal override GraphicsPath BuildPath(RectangleF bounds)
		{
			float num = base.OriginX;
			float num2 = base.OriginY;
			float num3 = bounds.Width;
			float num4 = bounds.Height;
			GraphicsPath graphicsPath = new GraphicsPath();
			float num5 = 0f;
			float num6 = 0f;
			bool flag = null != ShapeContext.AdjustmentValues;
			if (flag)
			{
				bool flag2 = ShapeContext.AdjustmentValues.Values.Count > 0;
				if (flag2)
				{
					// Values are divided by 60000 and passed to AddPie as degrees, measured
					// clockwise from the positive x-axis. Without values the wedge runs from 0 to
					// 270.
					num5 = Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 60000f;
					// A list holding one value gives the start only; the end keeps its default.
					num6 = ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 60000f : 270f;
				}
				else
				{
					num5 = 0f;
					num6 = 270f;
				}
			}
			else
			{
				num5 = 0f;
				num6 = 270f;
			}
			// When the end does not exceed the start, the sweep wraps past 360, so start 300 and
			// end 30 give a sweep of 90. Equal angles give a full 360-degree ellipse.
			bool flag3 = num6 > num5;
			if (flag3)
			{
				graphicsPath.AddPie(num, num2, num3, num4, num5, num6 - num5);
			}
			else
			{
				graphicsPath.AddPie(num, num2, num3, num4, num5, 360f + num6 - num5);
			}
			graphicsPath.CloseFigure();
			return graphicsPath;
		}
	}
}
