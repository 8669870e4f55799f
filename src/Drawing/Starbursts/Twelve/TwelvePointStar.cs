/*
 * Builds a twelve-pointed star outline as a GDI+ path and draws the shape's text. Tips sit on the
 * ellipse inscribed in the given rectangle, one every 30 degrees. Valleys sit on a smaller ellipse
 * sized by the first adjustment value, or by a fixed default when the list is null or empty. The
 * text is drawn in a box placed over the middle of the shape's bounds from ShapeContext. That box
 * is adjusted for the outline width, the horizontal alignment and the text margins.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace Drawing.Starbursts.Twelve
{
	internal class TwelvePointStar : EngineCore.ShapeBase
	{
		internal TwelvePointStar(RenderTargets.RenderContext renderContext, float offsetX, float offsetY, Styling4.ShapeStyle shapeStyle) : base(renderContext, offsetX, offsetY, shapeStyle)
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
						adjustment = size * 38541f / 100000f;
					}
					else
					{
						float size = Math.Max(width, height);
						adjustment = size * 38541f / 100000f;
					}
				}
			}
			else
			{
				bool isWide = width > height;
				if (isWide)
				{
					float size = Math.Min(width, height);
					adjustment = size * 38541f / 100000f;
				}
				else
				{
					float size = Math.Max(width, height);
					adjustment = size * 38541f / 100000f;
				}
			}
			// Height is unchanged, so innerHeight is twice adjustment. For height 100 with the
			// default, adjustment is 38.541, innerMargin is 11.459 and innerHeight is 77.082.
			float innerMargin = bounds.Height / 2f - adjustment;
			float innerHeight = height - 2f * innerMargin;
			float innerWidth = innerHeight * width / height;
			GraphicsPath path = new GraphicsPath();
			PointF[] points = new PointF[3];
			// Each pass adds a tip at i*30, a valley halfway at 15 + i*30, then the next tip.
			// Negating the sine makes angles run counterclockwise on screen, and the int casts
			// truncate coordinates. Pass 11 ends at 360 degrees, where pass 0 began.
			for (int i = 0; i < 12; i++)
			{
				points[0] = new PointF((float)((int)(left + width / 2f + System.Math.Cos(Angles.AngleMath.DegreesToRadians((double)(i * 30))) * (double)width / 2.0)), (float)((int)(top + height / 2f + -System.Math.Sin(Angles.AngleMath.DegreesToRadians((double)(i * 30))) * (double)height / 2.0)));
				points[2] = new PointF((float)((int)(left + width / 2f + System.Math.Cos(Angles.AngleMath.DegreesToRadians((double)((i + 1) * 30))) * (double)width / 2.0)), (float)((int)(top + height / 2f + -System.Math.Sin(Angles.AngleMath.DegreesToRadians((double)((i + 1) * 30))) * (double)height / 2.0)));
				points[1] = new PointF((float)((int)(left + width / 2f + System.Math.Cos(Angles.AngleMath.DegreesToRadians(15.0 + (double)i * 30.0)) * (double)innerWidth / 2.0)), (float)((int)(top + height / 2f + -System.Math.Sin(Angles.AngleMath.DegreesToRadians(15.0 + (double)i * 30.0)) * (double)innerHeight / 2.0)));
				path.AddLine(points[0], points[1]);
				path.AddLine(points[1], points[2]);
			}
			return path;
		}

		internal override void DrawHighlight()
		{
			// The box starts 26% across and 27% down and spans 48% of the width and of the height.
			// That leaves 26% of the width on the right and 25% of the height below. For bounds of
			// 200 by 100 at the origin, the box is at (52, 27) with size 96 by 48.
			RectangleF labelBounds = new RectangleF(ShapeContext.GetBounds().X + ShapeContext.GetBounds().Width * 0.26f, ShapeContext.GetBounds().Y + ShapeContext.GetBounds().Height * 0.27f, ShapeContext.GetBounds().Width * 0.48f, ShapeContext.GetBounds().Height * 0.48f);
			bool needsInset = !ShapeContext.GetLineFormat().HasNoLine();
			if (needsInset)
			{
				// When the shape has a line, the box shrinks by half of the line width on each side.
				labelBounds.Inflate(-(ShapeContext.GetLineFormat().GetLineWidth() / 2f), -(ShapeContext.GetLineFormat().GetLineWidth() / 2f));
			}
			// Only Left and TopLeft move the box right by the font offset, which also moves its
			// right edge because the width is kept. Only Right and TopRight shrink the width,
			// which pulls the right edge in. Every other alignment leaves the box as it is.
			float fontOffset = Annotations.Rendering.AnnotationRenderer.GetFontQuarterSize(ShapeContext.GetFont());
			bool shiftsRight = ShapeContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.Left || ShapeContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.TopLeft;
			if (shiftsRight)
			{
				labelBounds.X += fontOffset;
			}
			else
			{
				bool narrows = ShapeContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.Right || ShapeContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.TopRight;
				if (narrows)
				{
					labelBounds.Width -= fontOffset;
				}
			}
			// The margins shift the box right and down without shrinking it, so its right and
			// bottom edges move by the same amounts.
			labelBounds.X += ShapeContext.GetTextMargins().GetLeft();
			labelBounds.Y += ShapeContext.GetTextMargins().GetTop();
			Annotations.Rendering.AnnotationRenderer.DrawLabel(GraphicsCanvas, ShapeContext, labelBounds, ShapeContext.GetText(), ShapeContext.GetTextDirection(), ShapeContext.GetFont(), ShapeContext.GetTextColor(), ShapeContext.GetHorizontalAlignment(), ShapeContext.GetVerticalAlignment());
		}
	}
}
