/*
 * Builds a ten-pointed star outline as a GDI+ path. The tip ellipse is widened and shifted so that
 * the outermost tips land on the rectangle's left and right edges. Valleys lie on a smaller
 * ellipse sized by the first adjustment value, or by a fixed default when the list is null or
 * empty. Tips fall every 36 degrees starting at 18.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace Drawing.Starbursts.Ten
{
	internal class TenPointStar : EngineCore.ShapeBase
	{
		internal TenPointStar(RenderTargets.RenderContext renderContext, float offsetX, float offsetY, Styling4.ShapeStyle shapeStyle) : base(renderContext, offsetX, offsetY, shapeStyle)
		{
		}

		internal override GraphicsPath BuildStarPath(RectangleF bounds)
		{
			float left = bounds.X;
			float top = bounds.Y;
			float width = bounds.Width;
			float height = bounds.Height;
			float adjustment = 0f;
			// Size is the height in every branch, because Min of a wide box and Max of a tall one
			// both give the height. So adjustment equals height times the value divided by 100000.
			bool hasAdjustments = ShapeContext.AdjustmentValues != null;
			
			if (hasAdjustments)
			{
				bool hasValues = ShapeContext.AdjustmentValues.Values.Count > 0;
				if (hasValues)
				{
					bool isWide = width > height;
					if (isWide)
					{
						float size = Math.Min(width, height);
						adjustment = size * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f;
					}
					else
					{
						float size = Math.Max(width, height);
						adjustment = size * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f;
					}
				}
				else
				{
					bool isWide = width > height;
					if (isWide)
					{
						float size = Math.Min(width, height);
						adjustment = size * 42533f / 100000f;
					}
					else
					{
						float size = Math.Max(width, height);
						adjustment = size * 42533f / 100000f;
					}
				}
			}
			else
			{
				bool isWide = width > height;
				if (isWide)
				{
					float size = Math.Min(width, height);
					adjustment = size * 42533f / 100000f;
				}
				else
				{
					float size = Math.Max(width, height);
					adjustment = size * 42533f / 100000f;
				}
			}
			// Dividing by cos 18°, about 0.951, turns width 100 into about 105.15. The tips at 18
			// and 162 degrees, whose cosine is ±0.951, then sit exactly half the original width
			// from the center. The valley width below uses this widened width. For height 100 with
			// the default, innerHeight is 85.066.
			width = (float)((double)width / System.Math.Cos(Angles.AngleMath.DegreesToRadians(18.0)));
			float innerMargin = bounds.Height / 2f - adjustment;
			float innerHeight = height - 2f * innerMargin;
			float innerWidth = innerHeight * width / height;
			// Shifting left by width*(1-cos 18°)/2, about 2.57 for width 100, puts the center back
			// at left + original width/2.
			left = (float)((double)left - (double)width * (1.0 - System.Math.Cos(Angles.AngleMath.DegreesToRadians(18.0))) / 2.0);
			GraphicsPath path = new GraphicsPath();
			PointF[] points = new PointF[3];
			// Tips are at 18 + i*36, so the one at 90 degrees touches the top edge. Valleys lie
			// midway at 36 + i*36. Pass 9 ends at 378, the same direction as 18, which returns the
			// outline to its first tip.
			for (int i = 0; i < 10; i++)
			{
				points[0] = new PointF((float)((int)(left + width / 2f + System.Math.Cos(Angles.AngleMath.DegreesToRadians((double)(18 + i * 36))) * (double)width / 2.0)), (float)((int)(top + height / 2f + -System.Math.Sin(Angles.AngleMath.DegreesToRadians((double)(18 + i * 36))) * (double)height / 2.0)));
				points[2] = new PointF((float)((int)(left + width / 2f + System.Math.Cos(Angles.AngleMath.DegreesToRadians((double)(18 + (i + 1) * 36))) * (double)width / 2.0)), (float)((int)(top + height / 2f + -System.Math.Sin(Angles.AngleMath.DegreesToRadians((double)(18 + (i + 1) * 36))) * (double)height / 2.0)));
				points[1] = new PointF((float)((int)(left + width / 2f + System.Math.Cos(Angles.AngleMath.DegreesToRadians((double)(36 + i * 36))) * (double)innerWidth / 2.0)), (float)((int)(top + height / 2f + -System.Math.Sin(Angles.AngleMath.DegreesToRadians((double)(36 + i * 36))) * (double)innerHeight / 2.0)));
				path.AddLine(points[0], points[1]);
				path.AddLine(points[1], points[2]);
			}
			return path;
		}
	}
}
