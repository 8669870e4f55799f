/*
 * Draws a four-sided slanted shape and places its label. CreatePath turns the first adjustment
 * value into a horizontal inset, read as a fraction out of 100000 of the shorter side. When there
 * is no adjustment value, it uses 0.23958 of the shorter side instead. PresetType then picks which
 * top and bottom corners the inset moves. ComputeTextBounds narrows the label rectangle using the
 * line width, a quarter of the shape width and a font-based margin. It then passes the result to
 * AnnotationRenderer.DrawLabel. Both methods read all their inputs from ShapeContext.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Annotations.Rendering;

namespace TrapezoidShapes
{
	internal class TrapezoidShape : EngineCore.ShapeBase
	{
		internal TrapezoidShape(RenderTargets.RenderContext canvas, float left, float top, Styling4.ShapeStyle style) : base(canvas, left, top, style)
		{
		}

		internal override GraphicsPath CreatePath(RectangleF bounds)
		{
			GraphicsPath graphicsPath = new GraphicsPath();
			float num;
			if (ShapeContext.AdjustmentValues != null)
			{
				if (ShapeContext.AdjustmentValues.Values.Count > 0)
				{
					// Example: an adjustment of 50000 on bounds 120 by 60 gives 60 * 50000 /
					// 100000 = 30.
					num = Math.Min(bounds.Width, bounds.Height) * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f;
				}
				else
				{
					num = Math.Min(bounds.Width, bounds.Height) * 0.23958f;
				}
			}
			else
			{
				num = Math.Min(bounds.Width, bounds.Height) * 0.23958f;
			}
			if (num <= 0f)
			{
				graphicsPath.AddRectangle(bounds);
				graphicsPath.CloseFigure();
				return graphicsPath;
			}
			// Presets 1 and 3 build the same points: the top edge starts num to the right of the
			// left side, and the bottom edge ends num short of the right side. Presets 2 and 4
			// mirror this, so the top edge ends num short of the right side and the bottom edge
			// starts num in from the left.
			PointF[] array = new PointF[4];
			switch (ShapeContext.PresetType)
			{
			case 1:
				array[0] = new PointF(num + Left, Top);
				array[1] = new PointF(bounds.Width + Left, Top);
				array[2] = new PointF(bounds.Width - num + Left, bounds.Height + Top);
				array[3] = new PointF(Left, bounds.Height + Top);
				break;
			case 2:
				array[0] = new PointF(Left, Top);
				array[1] = new PointF(bounds.Width - num + Left, Top);
				array[2] = new PointF(bounds.Width + Left, bounds.Height + Top);
				array[3] = new PointF(num + Left, bounds.Height + Top);
				break;
			case 3:
				array[0] = new PointF(num + Left, Top);
				array[1] = new PointF(bounds.Width + Left, Top);
				array[2] = new PointF(bounds.Width - num + Left, bounds.Height + Top);
				array[3] = new PointF(Left, bounds.Height + Top);
				break;
			case 4:
				array[0] = new PointF(Left, Top);
				array[1] = new PointF(bounds.Width - num + Left, Top);
				array[2] = new PointF(bounds.Width + Left, bounds.Height + Top);
				array[3] = new PointF(num + Left, bounds.Height + Top);
				break;
			}
			// The four edges join the points in array order, and CloseFigure seals the outline.
			graphicsPath.AddLine(array[0], array[1]);
			graphicsPath.AddLine(array[1], array[2]);
			graphicsPath.AddLine(array[2], array[3]);
			graphicsPath.AddLine(array[3], array[0]);
			graphicsPath.CloseFigure();
			return graphicsPath;
		}

		internal override void ComputeTextBounds()
		{
			RectangleF rect = ShapeContext.GetBounds();
			// When the shape has a border, the text area shrinks by half the line width on every
			// side, so text stays inside the stroke.
			if (!ShapeContext.GetLineFormat().HasNoLine())
			{
				rect.Inflate(-(ShapeContext.GetLineFormat().GetLineWidth() / 2f), -(ShapeContext.GetLineFormat().GetLineWidth() / 2f));
			}
			// The bounds are read again here, so the quarter-width margin is taken from the full
			// width rather than the border-shrunk rectangle.
			RectangleF bounds = ShapeContext.GetBounds();
			float num = bounds.Width / 4f;
			float num2 = AnnotationRenderer.GetFontQuarterSize(ShapeContext.GetFont());
			// Alignments 7 and 9 move the left edge right and reduce the width by the same amount,
			// so the right side stays in place.
			if (ShapeContext.GetHorizontalAlignment() == (ShapeKind.LabelAlignment)7 || ShapeContext.GetHorizontalAlignment() == (ShapeKind.LabelAlignment)9)
			{
				rect.X += num2 + num;
				rect.Width -= num2 + num;
			}
			else if (ShapeContext.GetHorizontalAlignment() == (ShapeKind.LabelAlignment)0 || ShapeContext.GetHorizontalAlignment() == (ShapeKind.LabelAlignment)8)
			{
				// For alignments 0 and 8, only the right side is trimmed. Example: width 200 and a
				// font quarter size of 3 remove 50 + 3 = 53 units.
				rect.Width -= num2 + num;
			}
			AnnotationRenderer.DrawLabel(GraphicsCanvas, ShapeContext, rect, ShapeContext.GetText(), ShapeContext.GetTextDirection(), ShapeContext.GetFont(), ShapeContext.GetTextColor(), ShapeContext.GetHorizontalAlignment(), ShapeContext.GetVerticalAlignment());
		}
	}
}
