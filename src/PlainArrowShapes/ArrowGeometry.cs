using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using EngineCore;
using Styling4;
using RenderTargets;
using Adjustments;

namespace PlainArrowShapes
{
/// <summary>
/// Plain block arrow with 7 points: a head at one end and a rectangular shaft at the other, sized
/// from the bounds argument.
/// </summary>
internal class ArrowGeometry : ShapeBase
{
internal ArrowGeometry(RenderContext context, float x, float y, ShapeStyle style)
                : base(context, x, y, style)
            {
            }
       
internal override GraphicsPath CreatePath(RectangleF bounds)
{
		// These 1f values are always overwritten by the switch below.
		float shaftHeight = 1f;
		float bodyLength = 1f;
		PointF[] points = new PointF[7];
		GraphicsPath graphicsPath = new GraphicsPath();
		// Adjustments are in 1/21600 of the side. The first value sets the head length from the
		// far end. The second sets the gap above and below the shaft.
		switch (RenderContext.ShapeAdjustments.Values.Count)
		{
		case 1:
			// With one adjustment, id 327 sets the body length. Any other id is taken as the shaft
			// gap.
			if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327)
			{
				// For example, width 200 and value 5400 give bodyLength 200 - 50 = 150.
				bodyLength = bounds.Width - Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f * bounds.Width;
				// Preset gap is about 0.234 of the height on each side. For example, height 100
				// gives a shaft of about 53.3.
				shaftHeight = bounds.Height - 2f * (bounds.Height * 0.2336574f);
			}
			else
			{
				// Preset body is about 0.747 of the width. For example, width 200 gives about
				// 149.4.
				bodyLength = bounds.Width * 0.74703705f;
				shaftHeight = bounds.Height - 2f * (Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f * bounds.Height);
			}
			break;
		// Ids are not checked here. Order alone decides which value sets the length and which sets
		// the gap.
		case 2:
			bodyLength = bounds.Width - Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f * bounds.Width;
			shaftHeight = bounds.Height - 2f * (Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f * bounds.Height);
			break;
		default:
			shaftHeight = bounds.Height - 2f * (bounds.Height * 0.2336574f);
			bodyLength = bounds.Width * 0.74703705f;
			break;
		}
		// No shaft and no head length: the arrow collapses into a horizontal line into a vertical
		// bar. This is drawn as three open lines, not a closed figure.
		if (shaftHeight <= 0f && bodyLength == bounds.Width)
		{
			points[0] = new PointF(Left, bounds.Height / 2f + Top);
			points[1] = new PointF(bounds.Width + Left, Top);
			points[2] = new PointF(bounds.Width + Left, bounds.Height / 2f + Top);
			points[3] = new PointF(bounds.Width + Left, bounds.Height + Top);
			graphicsPath.AddLine(points[0], points[2]);
			graphicsPath.AddLine(points[1], points[2]);
			graphicsPath.AddLine(points[2], points[3]);
			return graphicsPath;
		}
		// No shaft and the head fills the width: only a triangle pointing right remains.
		if (shaftHeight <= 0f && bodyLength <= 0f)
		{
			points[0] = new PointF(Left, Top);
			points[1] = new PointF(bounds.Width + Left, bounds.Height / 2f + Top);
			points[2] = new PointF(Left, bounds.Height + Top);
			graphicsPath.AddLine(points[0], points[1]);
			graphicsPath.AddLine(points[1], points[2]);
			graphicsPath.AddLine(points[2], points[0]);
			return graphicsPath;
		}
		// Cases 1 and 2 point left, and cases 3 and 4 point right. Any other value leaves every
		// point at (0,0), so the lines below have zero length.
		switch (RenderContext.PresetType)
		{
		case 1:
			points[0] = new PointF(Left, bounds.Height / 2f + Top);
			// The head base sits at width - bodyLength, so the head is as long as the width minus
			// the body.
			points[1] = new PointF(bounds.Width - bodyLength + Left, Top);
			// (Height - shaftHeight)/2 is the gap above the shaft. The same gap is left below the
			// shaft.
			points[2] = new PointF(bounds.Width - bodyLength + Left, (bounds.Height - shaftHeight) / 2f + Top);
			points[3] = new PointF(bounds.Width + Left, (bounds.Height - shaftHeight) / 2f + Top);
			points[4] = new PointF(bounds.Width + Left, (bounds.Height - shaftHeight) / 2f + shaftHeight + Top);
			points[5] = new PointF(bounds.Width - bodyLength + Left, bounds.Height - (bounds.Height - shaftHeight) / 2f + Top);
			points[6] = new PointF(bounds.Width - bodyLength + Left, bounds.Height + Top);
			break;
		case 2:
			points[0] = new PointF(Left, bounds.Height / 2f + Top);
			points[1] = new PointF(bounds.Width - bodyLength + Left, Top);
			points[2] = new PointF(bounds.Width - bodyLength + Left, (bounds.Height - shaftHeight) / 2f + Top);
			points[3] = new PointF(bounds.Width + Left, (bounds.Height - shaftHeight) / 2f + Top);
			points[4] = new PointF(bounds.Width + Left, (bounds.Height - shaftHeight) / 2f + shaftHeight + Top);
			points[5] = new PointF(bounds.Width - bodyLength + Left, bounds.Height - (bounds.Height - shaftHeight) / 2f + Top);
			points[6] = new PointF(bounds.Width - bodyLength + Left, bounds.Height + Top);
			break;
		case 3:
			points[0] = new PointF(Left, (bounds.Height - shaftHeight) / 2f + Top);
			// Pointing right, the shaft ends at bodyLength, where the head begins.
			points[1] = new PointF(bodyLength + Left, (bounds.Height - shaftHeight) / 2f + Top);
			points[2] = new PointF(bodyLength + Left, Top);
			points[3] = new PointF(bounds.Width + Left, bounds.Height / 2f + Top);
			points[4] = new PointF(bodyLength + Left, bounds.Height + Top);
			points[5] = new PointF(bodyLength + Left, bounds.Height - (bounds.Height - shaftHeight) / 2f + Top);
			points[6] = new PointF(Left, bounds.Height - (bounds.Height - shaftHeight) / 2f + Top);
			break;
		case 4:
			points[0] = new PointF(Left, (bounds.Height - shaftHeight) / 2f + Top);
			points[1] = new PointF(bodyLength + Left, (bounds.Height - shaftHeight) / 2f + Top);
			points[2] = new PointF(bodyLength + Left, Top);
			points[3] = new PointF(bounds.Width + Left, bounds.Height / 2f + Top);
			points[4] = new PointF(bodyLength + Left, bounds.Height + Top);
			points[5] = new PointF(bodyLength + Left, bounds.Height - (bounds.Height - shaftHeight) / 2f + Top);
			points[6] = new PointF(Left, bounds.Height - (bounds.Height - shaftHeight) / 2f + Top);
			break;
		}
		// The seven edges are added in point order, then CloseFigure joins the outline so it can
		// be filled.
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
