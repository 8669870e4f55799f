using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ShapeGeometry
{
	/// <summary>
	/// Callout box with a tail; the tail tip is placed by adjustments 327 (x) and 328 (y), both
	/// scaled on a 21600 grid across the shape's width and height.
	/// </summary>
	internal class RectangularCalloutShape : EngineCore.ShapeBase
	{
		internal RectangularCalloutShape(RenderTargets.RenderContext context, float x, float y, Styling4.ShapeStyle style)
			: base(context, x, y, style)
		{
		}

		/// <summary>
		/// Builds a closed seven-point outline whose first point is the tail tip; the remaining six
		/// points run around the box and re-enter it between two fixed fractions of one side.
		/// </summary>
		internal override GraphicsPath BuildPath(RectangleF bounds)
		{
			GraphicsPath graphicsPath = new GraphicsPath();
			float tailX = 0f;
			float tailY = 0f;
			PointF[] points = new PointF[7];
			// Defaults used when no adjustment overrides them; on a 100x100 box, 1111/21600 puts
			// the tail tip about 5.1 across and 26041/21600 about 120.6 down, below the box.
			float adjustX = 1111f;
			float adjustY = 26041f;
			// An adjustment missing from a non-empty list keeps its default; if an id repeats, the
			// last matching entry wins.
			ArrayList adjustments = RenderContext.ShapeAdjustments.Values;
			if (adjustments.Count > 0)
			{
				foreach (Adjustments.ShapeAdjustment adjustment in adjustments)
				{
					if (adjustment.GetId() == 327)
					{
						adjustX = Convert.ToSingle(adjustment.GetValue());
					}
					if (adjustment.GetId() == 328)
					{
						adjustY = Convert.ToSingle(adjustment.GetValue());
					}
				}
				// Abs keeps the tail distances non-negative, so from here on the sign of the tail
				// direction is carried only by adjustX and adjustY.
				tailX = Math.Abs(bounds.Width * (adjustX / 21600f));
				tailY = Math.Abs(bounds.Height * (adjustY / 21600f));
				// A positive tip that lands inside or on the box needs no tail, so a plain
				// rectangle is returned and none of the angle logic runs.
				if (adjustX > 0f && adjustY > 0f && tailX <= bounds.Width && tailY <= bounds.Height)
				{
					graphicsPath.AddRectangle(bounds);
					return graphicsPath;
				}
			}
			else
			{
				adjustX = 1111f;
				adjustY = 26041f;
				// This branch sets the same values as the defaults; tailX and tailY come out equal
				// to the non-empty case with no overrides.
				tailX = bounds.Width * Math.Abs(adjustX / 21600f);
				tailY = bounds.Height * Math.Abs(adjustY / 21600f);
			}
			// Angle from the vertical to the box diagonal, in degrees; it splits each quadrant so
			// the code can tell whether the tail leaves through a horizontal or a vertical side. A
			// square box gives 45. A zero height divides by zero and yields 90.
			float diagonalAngle = (float)(Math.Atan((double)(bounds.Width / bounds.Height)) * 180.0 / 3.1415926535897931);
			float tailAngle = 0f;
			// Maps the tip to a direction in degrees, 0 to 360, measured as in screen coordinates
			// where y grows downward, so 90 points below the box. Each branch picks the offset
			// from the centre that matches where the tip lies.
			if (adjustX > 0f && adjustY > 0f)
			{
				if (tailX < bounds.Width / 2f && tailY > bounds.Height)
				{
					tailAngle = 90f + (float)(Math.Atan((double)((bounds.Width / 2f - tailX) / (tailY - bounds.Height / 2f))) * 180.0 / 3.1415926535897931);
				}
				else if (tailX > bounds.Width && tailY < bounds.Height / 2f)
				{
					tailAngle = 360f - (float)(Math.Atan((double)((bounds.Height / 2f - tailY) / (tailX - bounds.Width / 2f))) * 180.0 / 3.1415926535897931);
				}
				else
				{
					// Fallback for a positive tip that falls outside the two special cases above;
					// it measures from the top-left corner, not the centre.
					tailAngle = (float)(Math.Atan((double)(tailY / tailX)) * 180.0 / 3.1415926535897931);
				}
			}
			else if (adjustX < 0f && adjustY > 0f)
			{
				if (tailY > bounds.Height / 2f)
				{
					tailAngle = 90f + (float)(Math.Atan((double)((bounds.Width / 2f + tailX) / (tailY - bounds.Height / 2f))) * 180.0 / 3.1415926535897931);
				}
				else
				{
					tailAngle = 180f + (float)(Math.Atan((double)((bounds.Height / 2f - tailY) / (tailX + bounds.Width / 2f))) * 180.0 / 3.1415926535897931);
				}
			}
			else if (adjustX < 0f && adjustY < 0f)
			{
				tailAngle = 180f + (float)(Math.Atan((double)((bounds.Height / 2f + tailY) / (tailX + bounds.Width / 2f))) * 180.0 / 3.1415926535897931);
			}
			else if (tailX > bounds.Width / 2f)
			{
				tailAngle = 360f - (float)(Math.Atan((double)((bounds.Height / 2f + tailY) / (tailX - bounds.Width / 2f))) * 180.0 / 3.1415926535897931);
			}
			else
			{
				tailAngle = 180f + (float)(Math.Atan((double)((bounds.Height / 2f + tailY) / (bounds.Width / 2f - tailX))) * 180.0 / 3.1415926535897931);
			}
			// The range tests are strict apart from 180, so an angle exactly on a boundary such as 90 or 90 -
			// diagonalAngle matches no branch. points then stays all (0,0) and the outline
			// collapses to the origin.
			if (tailAngle > 0f && tailAngle < 90f - diagonalAngle)
			{
				// Tail on the right edge: it re-enters between 58% and 83% of the height. Other
				// sectors use 17%/42% or 58%/83% of the side the tail crosses.
				points[0] = new PointF(bounds.X + tailX, bounds.Y + tailY);
				points[1] = new PointF(bounds.X + bounds.Width, bounds.Y + bounds.Height * 0.83f);
				points[2] = new PointF(bounds.X + bounds.Width, bounds.Y + bounds.Height);
				points[3] = new PointF(bounds.X, bounds.Y + bounds.Height);
				points[4] = new PointF(bounds.X, bounds.Y);
				points[5] = new PointF(bounds.X + bounds.Width, bounds.Y);
				points[6] = new PointF(bounds.X + bounds.Width, bounds.Y + bounds.Height * 0.58f);
			}
			else if (tailAngle > 90f - diagonalAngle && tailAngle < 90f)
			{
				points[0] = new PointF(bounds.X + tailX, bounds.Y + tailY);
				points[1] = new PointF(bounds.X + bounds.Width * 0.58f, bounds.Y + bounds.Height);
				points[2] = new PointF(bounds.X, bounds.Y + bounds.Height);
				points[3] = new PointF(bounds.X, bounds.Y);
				points[4] = new PointF(bounds.X + bounds.Width, bounds.Y);
				points[5] = new PointF(bounds.X + bounds.Width, bounds.Y + bounds.Height);
				points[6] = new PointF(bounds.X + bounds.Width * 0.83f, bounds.Y + bounds.Height);
			}
			else if (tailAngle > 90f && tailAngle < 90f + diagonalAngle)
			{
				// A negative adjustX means the tip lies left of the box. The box is shifted right
				// by tailX so the shape origin stays at the tip's x.
				if (adjustX < 0f)
				{
					float offsetX = tailX;
					points[0] = new PointF(bounds.X, tailY + bounds.Y);
					points[1] = new PointF(offsetX + 0.17f * bounds.Width + bounds.X, bounds.Height + bounds.Y);
					points[2] = new PointF(offsetX + bounds.X, bounds.Height + bounds.Y);
					points[3] = new PointF(offsetX + bounds.X, bounds.Y);
					points[4] = new PointF(offsetX + bounds.Width + bounds.X, bounds.Y);
					points[5] = new PointF(offsetX + bounds.Width + bounds.X, bounds.Height + bounds.Y);
					points[6] = new PointF(offsetX + 0.42f * bounds.Width + bounds.X, bounds.Height + bounds.Y);
				}
				else
				{
					points[0] = new PointF(bounds.X + tailX, tailY + bounds.Y);
					points[1] = new PointF(0.17f * bounds.Width + bounds.X, bounds.Height + bounds.Y);
					points[2] = new PointF(bounds.X, bounds.Height + bounds.Y);
					points[3] = new PointF(bounds.X, bounds.Y);
					points[4] = new PointF(bounds.Width + bounds.X, bounds.Y);
					points[5] = new PointF(bounds.Width + bounds.X, bounds.Height + bounds.Y);
					points[6] = new PointF(0.42f * bounds.Width + bounds.X, bounds.Height + bounds.Y);
				}
			}
			else if (tailAngle > 90f + diagonalAngle && tailAngle <= 180f)
			{
				float offsetX = tailX;
				points[0] = new PointF(bounds.X, tailY + bounds.Y);
				points[1] = new PointF(offsetX + bounds.X, bounds.Height * 0.58f + bounds.Y);
				points[2] = new PointF(offsetX + bounds.X, bounds.Y);
				points[3] = new PointF(offsetX + bounds.Width + bounds.X, bounds.Y);
				points[4] = new PointF(offsetX + bounds.Width + bounds.X, bounds.Y + bounds.Height);
				points[5] = new PointF(offsetX + bounds.X, bounds.Height + bounds.Y);
				points[6] = new PointF(offsetX + bounds.X, bounds.Height * 0.83f + bounds.Y);
			}
			else if (tailAngle > 180f && tailAngle < 180f + (90f - diagonalAngle))
			{
				if (adjustY < 0f)
				{
					// Tip above and left: the box is shifted by both offsets and point 0 sits at
					// the bounds origin.
					float offsetX = tailX;
					float offsetY = tailY;
					points[0] = new PointF(bounds.X, bounds.Y);
					points[1] = new PointF(offsetX + bounds.X, bounds.Height * 0.17f + offsetY + bounds.Y);
					points[2] = new PointF(offsetX + bounds.X, offsetY + bounds.Y);
					points[3] = new PointF(offsetX + bounds.Width + bounds.X, offsetY + bounds.Y);
					points[4] = new PointF(offsetX + bounds.Width + bounds.X, bounds.Y + bounds.Height + tailY);
					points[5] = new PointF(offsetX + bounds.X, tailY + bounds.Height + bounds.Y);
					points[6] = new PointF(offsetX + bounds.X, bounds.Height * 0.42f + offsetY + bounds.Y);
				}
				else
				{
					float offsetX = tailX;
					points[0] = new PointF(bounds.X, tailY + bounds.Y);
					points[1] = new PointF(offsetX + bounds.X, bounds.Height * 0.17f + bounds.Y);
					points[2] = new PointF(offsetX + bounds.X, bounds.Y);
					points[3] = new PointF(offsetX + bounds.Width + bounds.X, bounds.Y);
					points[4] = new PointF(offsetX + bounds.Width + bounds.X, bounds.Y + bounds.Height);
					points[5] = new PointF(offsetX + bounds.X, bounds.Height + bounds.Y);
					points[6] = new PointF(offsetX + bounds.X, bounds.Height * 0.42f + bounds.Y);
				}
			}
			else if (tailAngle > 180f + (90f - diagonalAngle) && tailAngle < 270f)
			{
				if (adjustX < 0f)
				{
					float offsetX = tailX;
					float offsetY = tailY;
					points[0] = new PointF(bounds.X, bounds.Y);
					points[1] = new PointF(offsetX + 0.42f * bounds.Width + bounds.X, offsetY + bounds.Y);
					points[2] = new PointF(offsetX + bounds.Width + bounds.X, offsetY + bounds.Y);
					points[3] = new PointF(offsetX + bounds.Width + bounds.X, offsetY + bounds.Height + bounds.Y);
					points[4] = new PointF(offsetX + bounds.X, bounds.Y + bounds.Height + offsetY);
					points[5] = new PointF(offsetX + bounds.X, offsetY + bounds.Y);
					points[6] = new PointF(offsetX + 0.17f * bounds.Width + bounds.X, offsetY + bounds.Y);
				}
				else
				{
					float offsetY = tailY;
					points[0] = new PointF(bounds.X + tailX, bounds.Y);
					points[1] = new PointF(0.42f * bounds.Width + bounds.X, offsetY + bounds.Y);
					points[2] = new PointF(bounds.Width + bounds.X, offsetY + bounds.Y);
					points[3] = new PointF(bounds.Width + bounds.X, offsetY + bounds.Height + bounds.Y);
					points[4] = new PointF(bounds.X, bounds.Y + offsetY + bounds.Height);
					points[5] = new PointF(bounds.X, offsetY + bounds.Y);
					points[6] = new PointF(bounds.Width * 0.17f + bounds.X, offsetY + bounds.Y);
				}
			}
			else if (tailAngle > 270f && tailAngle < 270f + diagonalAngle)
			{
				// Both arms build identical points; the tailX > Width test has no effect on the
				// outline.
				if (tailX > bounds.Width)
				{
					float offsetY = tailY;
					points[0] = new PointF(bounds.X + tailX, bounds.Y);
					points[1] = new PointF(0.83f * bounds.Width + bounds.X, offsetY + bounds.Y);
					points[2] = new PointF(bounds.Width + bounds.X, offsetY + bounds.Y);
					points[3] = new PointF(bounds.Width + bounds.X, offsetY + bounds.Height + bounds.Y);
					points[4] = new PointF(bounds.X, bounds.Y + offsetY + bounds.Height);
					points[5] = new PointF(bounds.X, offsetY + bounds.Y);
					points[6] = new PointF(0.58f * bounds.Width + bounds.X, offsetY + bounds.Y);
				}
				else
				{
					float offsetY = tailY;
					points[0] = new PointF(bounds.X + tailX, bounds.Y);
					points[1] = new PointF(0.83f * bounds.Width + bounds.X, offsetY + bounds.Y);
					points[2] = new PointF(bounds.Width + bounds.X, offsetY + bounds.Y);
					points[3] = new PointF(bounds.Width + bounds.X, offsetY + bounds.Height + bounds.Y);
					points[4] = new PointF(bounds.X, bounds.Y + offsetY + bounds.Height);
					points[5] = new PointF(bounds.X, offsetY + bounds.Y);
					points[6] = new PointF(0.58f * bounds.Width + bounds.X, offsetY + bounds.Y);
				}
			}
			else if (tailAngle > 270f + diagonalAngle && tailAngle < 360f)
			{
				if (adjustY < 0f)
				{
					float offsetY = tailY;
					points[0] = new PointF(bounds.X + tailX, bounds.Y);
					points[1] = new PointF(bounds.Width + bounds.X, 0.42f * bounds.Height + offsetY + bounds.Y);
					points[2] = new PointF(bounds.Width + bounds.X, offsetY + bounds.Height + bounds.Y);
					points[3] = new PointF(bounds.X, offsetY + bounds.Height + bounds.Y);
					points[4] = new PointF(bounds.X, bounds.Y + offsetY);
					points[5] = new PointF(bounds.Width + bounds.X, offsetY + bounds.Y);
					points[6] = new PointF(bounds.Width + bounds.X, offsetY + bounds.Height * 0.17f + bounds.Y);
				}
				else
				{
					points[0] = new PointF(bounds.X + tailX, bounds.Y + tailY);
					points[1] = new PointF(bounds.Width + bounds.X, 0.42f * bounds.Height + bounds.Y);
					points[2] = new PointF(bounds.Width + bounds.X, bounds.Height + bounds.Y);
					points[3] = new PointF(bounds.X, bounds.Height + bounds.Y);
					points[4] = new PointF(bounds.X, bounds.Y);
					points[5] = new PointF(bounds.Width + bounds.X, bounds.Y);
					points[6] = new PointF(bounds.Width + bounds.X, bounds.Height * 0.17f + bounds.Y);
				}
			}
			// Points are joined in array order, so a change to the point order changes the outline
			// even when the same points are kept.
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

		/// <summary>
		/// Draws only the text label. It repeats BuildPath's angle classification on
		/// RenderContext's size so the label box is shifted the same way the outline's box is.
		/// </summary>
		internal override void Draw()
		{
			// When feature 11944 is off, nothing is prepared or drawn.
			if (!Resources2.FeatureFlags.IsEnabled(11944))
			{
				return;
			}
			Canvas.Prepare();
			float tailX = 0f;
			float tailY = 0f;
			float adjustX = 1111f;
			float adjustY = 26041f;
			ArrayList adjustments = RenderContext.ShapeAdjustments.Values;
			// Unlike BuildPath, there is no plain-rectangle shortcut here. A tip inside the box
			// still goes through the angle classification.
			if (adjustments.Count > 0)
			{
				foreach (Adjustments.ShapeAdjustment adjustment in adjustments)
				{
					if (adjustment.GetId() == 327)
					{
						adjustX = Convert.ToSingle(adjustment.GetValue());
					}
					if (adjustment.GetId() == 328)
					{
						adjustY = Convert.ToSingle(adjustment.GetValue());
					}
				}
				tailX = Math.Abs(RenderContext.GetWidth() * (adjustX / 21600f));
				tailY = Math.Abs(RenderContext.GetHeight() * (adjustY / 21600f));
			}
			else
			{
				adjustX = 1111f;
				adjustY = 26041f;
				tailX = RenderContext.GetWidth() * Math.Abs(adjustX / 21600f);
				tailY = RenderContext.GetHeight() * Math.Abs(adjustY / 21600f);
			}
			float diagonalAngle = (float)(Math.Atan((double)(RenderContext.GetWidth() / RenderContext.GetHeight())) * 180.0 / 3.1415926535897931);
			float tailAngle = 0f;
			if (adjustX > 0f && adjustY > 0f)
			{
				if (tailX < RenderContext.GetWidth() / 2f && tailY > RenderContext.GetHeight())
				{
					tailAngle = 90f + (float)(Math.Atan((double)((RenderContext.GetWidth() / 2f - tailX) / (tailY - RenderContext.GetHeight() / 2f))) * 180.0 / 3.1415926535897931);
				}
				else if (tailX > RenderContext.GetWidth() && tailY < RenderContext.GetHeight() / 2f)
				{
					tailAngle = 360f - (float)(Math.Atan((double)((RenderContext.GetHeight() / 2f - tailY) / (tailX - RenderContext.GetWidth() / 2f))) * 180.0 / 3.1415926535897931);
				}
				else
				{
					tailAngle = (float)(Math.Atan((double)(tailY / tailX)) * 180.0 / 3.1415926535897931);
				}
			}
			else if (adjustX < 0f && adjustY > 0f)
			{
				if (tailY > RenderContext.GetHeight() / 2f)
				{
					tailAngle = 90f + (float)(Math.Atan((double)((RenderContext.GetWidth() / 2f + tailX) / (tailY - RenderContext.GetHeight() / 2f))) * 180.0 / 3.1415926535897931);
				}
				else
				{
					tailAngle = 180f + (float)(Math.Atan((double)((RenderContext.GetHeight() / 2f - tailY) / (tailX + RenderContext.GetWidth() / 2f))) * 180.0 / 3.1415926535897931);
				}
			}
			else if (adjustX < 0f && adjustY < 0f)
			{
				tailAngle = 180f + (float)(Math.Atan((double)((RenderContext.GetHeight() / 2f + tailY) / (tailX + RenderContext.GetWidth() / 2f))) * 180.0 / 3.1415926535897931);
			}
			else if (tailX > RenderContext.GetWidth() / 2f)
			{
				tailAngle = 360f - (float)(Math.Atan((double)((RenderContext.GetHeight() / 2f + tailY) / (tailX - RenderContext.GetWidth() / 2f))) * 180.0 / 3.1415926535897931);
			}
			else
			{
				tailAngle = 180f + (float)(Math.Atan((double)((RenderContext.GetHeight() / 2f + tailY) / (RenderContext.GetWidth() / 2f - tailX))) * 180.0 / 3.1415926535897931);
			}
			// If tailAngle lands exactly on a sector boundary other than 180, no branch assigns bounds, and the
			// label is laid out in an empty rectangle at the origin.
			RectangleF bounds = default(RectangleF);
			if (tailAngle > 0f && tailAngle < 90f - diagonalAngle)
			{
				// The tail is below or to the right of the box, so the box keeps its original
				// position.
				bounds = RenderContext.GetBounds();
			}
			else if (tailAngle > 90f - diagonalAngle && tailAngle < 90f)
			{
				bounds = RenderContext.GetBounds();
			}
			else if (tailAngle > 90f && tailAngle < 90f + diagonalAngle)
			{
				if (adjustX < 0f)
				{
					float offsetX = tailX;
					// Matches BuildPath, which moves the box right by tailX when the tip lies to
					// the left.
					bounds = new RectangleF(RenderContext.GetLeft() + offsetX, RenderContext.GetTop(), RenderContext.GetBounds().Width, RenderContext.GetBounds().Height);
				}
				else
				{
					bounds = RenderContext.GetBounds();
				}
			}
			else if (tailAngle > 90f + diagonalAngle && tailAngle <= 180f)
			{
				float offsetX = tailX;
				bounds = new RectangleF(RenderContext.GetLeft() + offsetX, RenderContext.GetTop(), RenderContext.GetBounds().Width, RenderContext.GetBounds().Height);
			}
			else if (tailAngle > 180f && tailAngle < 180f + (90f - diagonalAngle))
			{
				if (adjustY < 0f)
				{
					float offsetX = tailX;
					float offsetY = tailY;
					bounds = new RectangleF(RenderContext.GetLeft() + offsetX, RenderContext.GetTop() + offsetY, RenderContext.GetBounds().Width, RenderContext.GetBounds().Height);
				}
				else
				{
					float offsetX = tailX;
					bounds = new RectangleF(RenderContext.GetLeft() + offsetX, RenderContext.GetTop(), RenderContext.GetBounds().Width, RenderContext.GetBounds().Height);
				}
			}
			else if (tailAngle > 180f + (90f - diagonalAngle) && tailAngle < 270f)
			{
				if (adjustX < 0f)
				{
					float offsetX = tailX;
					float offsetY = tailY;
					bounds = new RectangleF(RenderContext.GetLeft() + offsetX, RenderContext.GetTop() + offsetY, RenderContext.GetBounds().Width, RenderContext.GetBounds().Height);
				}
				else
				{
					float offsetY = tailY;
					bounds = new RectangleF(RenderContext.GetLeft(), RenderContext.GetTop() + offsetY, RenderContext.GetBounds().Width, RenderContext.GetBounds().Height);
				}
			}
			else if (tailAngle > 270f && tailAngle < 270f + diagonalAngle)
			{
				float offsetY = tailY;
				bounds = new RectangleF(RenderContext.GetLeft(), RenderContext.GetTop() + offsetY, RenderContext.GetBounds().Width, RenderContext.GetBounds().Height);
			}
			else if (tailAngle > 270f + diagonalAngle && tailAngle < 360f)
			{
				if (adjustY < 0f)
				{
					float offsetY = tailY;
					bounds = new RectangleF(RenderContext.GetLeft(), RenderContext.GetTop() + offsetY, RenderContext.GetBounds().Width, RenderContext.GetBounds().Height);
				}
				else
				{
					bounds = RenderContext.GetBounds();
				}
			}
			// Working on a copy keeps bounds unchanged while the label area is trimmed.
			RectangleF labelRect = bounds;
			if (!RenderContext.GetLine().IsEmpty())
			{
				// Shrinks each side by half the line width so the text stays inside the stroked
				// border. A 4-wide line takes 2 off every side, 4 off width and height.
				labelRect.Inflate((0f - RenderContext.GetLine().GetWidth()) / 2f, (0f - RenderContext.GetLine().GetWidth()) / 2f);
			}
			// A quarter of the font size is used as padding on the side the text is aligned to.
			// Centered alignment gets none.
			float indent = ChartGraphics.GraphicsHelper.GetQuarterFontSize(RenderContext.GetFont());
			if (RenderContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.Right || RenderContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.RightJustified)
			{
				// Right alignment narrows the width, which pulls the text away from the right
				// edge.
				labelRect.Width -= indent;
			}
			else if (RenderContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.Left || RenderContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.LeftJustified)
			{
				// Left alignment moves X without reducing Width, so the label rectangle extends
				// past the right edge by the indent.
				labelRect.X += indent;
			}
			ChartGraphics.GraphicsHelper.DrawLabel(Canvas, RenderContext, labelRect, RenderContext.GetText(), RenderContext.GetTextFormat(), RenderContext.GetFont(), RenderContext.GetTextColor(), RenderContext.GetHorizontalAlignment(), RenderContext.GetVerticalAlignment());
		}
	}
}
