/*
 * Builds a twenty-four-pointed star outline as a GDI+ path. Tips lie on the ellipse inscribed in
 * the given rectangle, one every 15 degrees. Valleys lie on a smaller ellipse sized by the first
 * adjustment value, or by a fixed default when the list is null or empty.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace Drawing.Starbursts.TwentyFour
{
	internal class TwentyFourPointStar : EngineCore.ShapeBase
	{
		internal TwentyFourPointStar(RenderTargets.RenderContext renderContext, float offsetX, float offsetY, Styling4.ShapeStyle shapeStyle) : base(renderContext, offsetX, offsetY, shapeStyle)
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
						adjustment = size * 38542f / 100000f;
					}
					else
					{
						float size = Math.Max(width, height);
						adjustment = size * 38542f / 100000f;
					}
				}
			}
			else
			{
				bool isWide = width > height;
				if (isWide)
				{
					float size = Math.Min(width, height);
					adjustment = size * 38542f / 100000f;
				}
				else
				{
					float size = Math.Max(width, height);
					adjustment = size * 38542f / 100000f;
				}
			}
			// Height is never rescaled, so innerHeight is twice adjustment. For height 80 with the
			// default, adjustment is 30.8336 and innerHeight is 61.6672. innerWidth keeps the
			// aspect ratio.
			float innerMargin = bounds.Height / 2f - adjustment;
			float innerHeight = height - 2f * innerMargin;
			float innerWidth = innerHeight * width / height;
			GraphicsPath path = new GraphicsPath();
			PointF[] points = new PointF[3];
			// Each pass adds a tip at i*15, a valley halfway at 7.5 + i*15, then the next tip.
			// Negating the sine makes angles run counterclockwise on screen, and the int casts
			// truncate coordinates. Pass 23 ends at 360 degrees, back at the first tip.
			for (int i = 0; i < 24; i++)
			{
				points[0] = new PointF((float)((int)(left + width / 2f + System.Math.Cos(Angles.AngleMath.DegreesToRadians((double)(i * 15))) * (double)width / 2.0)), (float)((int)(top + height / 2f + -System.Math.Sin(Angles.AngleMath.DegreesToRadians((double)(i * 15))) * (double)height / 2.0)));
				points[2] = new PointF((float)((int)(left + width / 2f + System.Math.Cos(Angles.AngleMath.DegreesToRadians((double)((i + 1) * 15))) * (double)width / 2.0)), (float)((int)(top + height / 2f + -System.Math.Sin(Angles.AngleMath.DegreesToRadians((double)((i + 1) * 15))) * (double)height / 2.0)));
				points[1] = new PointF((float)((int)(left + width / 2f + System.Math.Cos(Angles.AngleMath.DegreesToRadians(7.5 + (double)i * 15.0)) * (double)innerWidth / 2.0)), (float)((int)(top + height / 2f + -System.Math.Sin(Angles.AngleMath.DegreesToRadians(7.5 + (double)i * 15.0)) * (double)innerHeight / 2.0)));
				path.AddLine(points[0], points[1]);
				path.AddLine(points[1], points[2]);
			}
			return path;
		}
	}
}
