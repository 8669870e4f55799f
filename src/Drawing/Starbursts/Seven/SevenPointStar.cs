/*
 * Builds a seven-pointed star outline as a GDI+ path. The tip ellipse is stretched in both
 * directions and shifted left so that its tips fill the given rectangle. The valley ellipse grows
 * with the first adjustment value, or uses a fixed default when the list is null or empty. Tip and
 * valley angles are worked out in whole degrees.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace Drawing.Starbursts.Seven
{
	internal class SevenPointStar : EngineCore.ShapeBase
	{
		internal SevenPointStar(RenderTargets.RenderContext renderContext, float offsetX, float offsetY, Styling4.ShapeStyle shapeStyle) : base(renderContext, offsetX, offsetY, shapeStyle)
		{
		}

		internal override GraphicsPath BuildStarPath(RectangleF bounds)
		{
			float left = bounds.X;
			float top = bounds.Y;
			float width = bounds.Width;
			float height = bounds.Height;
			float adjustment = 0f;
			// Size equals the height in every branch, because Min of a wide box and Max of a tall
			// one both give the height. So adjustment is height times the value divided by 100000.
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
						adjustment = size * 35591f / 100000f;
					}
					else
					{
						float size = Math.Max(width, height);
						adjustment = size * 35591f / 100000f;
					}
				}
			}
			else
			{
				bool isWide = width > height;
				if (isWide)
				{
					float size = Math.Min(width, height);
					adjustment = size * 35591f / 100000f;
				}
				else
				{
					float size = Math.Max(width, height);
					adjustment = size * 35591f / 100000f;
				}
			}
			// Height 100 becomes about 105.21 and width 100 becomes about 102.57. innerMargin
			// still uses the original bounds.Height, so with the default adjustment of 35.591,
			// innerHeight comes to about 105.21 - 28.82 = 76.39.
			height = (float)(2f * height / (1.0 + System.Math.Sin(Angles.AngleMath.DegreesToRadians(64.28571428571429))));
			width = (float)((double)width / System.Math.Cos(Angles.AngleMath.DegreesToRadians(12.857142857142858)));
			float innerMargin = bounds.Height / 2f - adjustment;
			float innerHeight = height - 2f * innerMargin;
			float innerWidth = innerHeight * width / height;
			// Moving left by width*(1-cos)/2 puts the stretched ellipse's center back at left +
			// original width/2. For width 100 the shift is about 1.29.
			left = (float)((double)left - (double)width * (1.0 - System.Math.Cos(Angles.AngleMath.DegreesToRadians(12.857142857142858))) / 2.0);
			GraphicsPath path = new GraphicsPath();
			PointF[] points = new PointF[3];
			// i*360/7 uses integer division, so tips fall at -12, 39, 90, 142, 193, 245 and 296
			// degrees. The last pass ends at 348, the same direction as -12, and the 90-degree tip
			// touches the top edge. Valleys sit at 12 plus the same truncated steps.
			for (int i = 0; i < 7; i++)
			{
				points[0] = new PointF((float)((int)(left + width / 2f + System.Math.Cos(Angles.AngleMath.DegreesToRadians((double)(-12 + i * 360 / 7))) * (double)width / 2.0)), (float)((int)(top + height / 2f - System.Math.Sin(Angles.AngleMath.DegreesToRadians((double)(-12 + i * 360 / 7))) * (double)height / 2.0)));
				points[2] = new PointF((float)((int)(left + width / 2f + System.Math.Cos(Angles.AngleMath.DegreesToRadians((double)(-12 + (i + 1) * 360 / 7))) * (double)width / 2.0)), (float)((int)(top + height / 2f - System.Math.Sin(Angles.AngleMath.DegreesToRadians((double)(-12 + (i + 1) * 360 / 7))) * (double)height / 2.0)));
				points[1] = new PointF((float)((int)(left + width / 2f + System.Math.Cos(Angles.AngleMath.DegreesToRadians((double)(12 + i * 360 / 7))) * (double)innerWidth / 2.0)), (float)((int)(top + height / 2f - System.Math.Sin(Angles.AngleMath.DegreesToRadians((double)(12 + i * 360 / 7))) * (double)innerHeight / 2.0)));
				path.AddLine(points[0], points[1]);
				path.AddLine(points[1], points[2]);
			}
			return path;
		}
	}
}
