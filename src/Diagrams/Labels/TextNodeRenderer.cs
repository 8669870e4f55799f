/*
 * Draws a text node as a filled, outlined rectangle with its label inside. Render paints the
 * background first and insets the bounds by half the border width. It then enforces a minimum
 * height of one font height and applies the font-based alignment offset. Only the left and top
 * text margins are applied before AnnotationRenderer.DrawLabel draws the text.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using ArrowheadStyles;
using Annotations.Rendering;
using RenderTargets;
using EngineCore;
using Styling4;
using ShapeKind;

namespace Diagrams.Labels
{
	internal class TextNodeRenderer : ShapeBase
	{
		internal TextNodeRenderer(RenderContext context, float x, float y, ShapeStyle style)
			: base(context, x, y, style)
		{
		}

		private void DrawBackground(RenderContext canvas, ShapeStyle style)
		{
			Brush brush;
			if (!style.GetFillStyle().Hidden)
			{
				GraphicsPath graphicsPath = new GraphicsPath();
				graphicsPath.AddRectangle(style.GetBounds());
				brush = AnnotationRenderer.CreatePathBrush(style.GetFillStyle(), graphicsPath);
				canvas.FillRectangle(brush, style.GetBounds());
			}
			if (!style.GetLineFormat().HasNoLine())
			{
				ArrowheadStyle corners = style.GetLineFormat().GetStartHead();
				ArrowheadStyle otherCorners = style.GetLineFormat().GetEndHead();
				// Arrowheads are suppressed just while the outline pen is built and are restored
				// afterward, since the line format is part of the style and keeps its heads for
				// later calls.
				style.GetLineFormat().SetStartHead(ArrowheadStyle.None);
				style.GetLineFormat().SetEndHead(ArrowheadStyle.None);
				Pen pen = AnnotationRenderer.CreatePen(style.GetLineFormat());
				if (style.GetLineFormat().GetLineWidth() <= 1f)
				{
					canvas.DrawRectangle(pen, style.GetBounds().X, style.GetBounds().Y, style.GetWidth(), style.GetHeight());
				}
				else
				{
					canvas.DrawRectangle(pen, style.GetLeft(), style.GetTop(), style.GetWidth(), style.GetHeight());
				}
				style.GetLineFormat().SetStartHead(corners);
				style.GetLineFormat().SetEndHead(otherCorners);
			}
		}

		internal override void Render()
		{
			this.DrawBackground(this.GraphicsCanvas, this.ShapeContext);
			RectangleF rectangleF = this.ShapeContext.GetBounds();
			if (!this.ShapeContext.GetLineFormat().HasNoLine())
			{
				rectangleF.Inflate((0f - this.ShapeContext.GetLineFormat().GetLineWidth()) / 2f, (0f - this.ShapeContext.GetLineFormat().GetLineWidth()) / 2f);
			}
			// The height check runs before the margins here, so a top margin can still push the
			// grown box downward; a box 10 tall under a 16-high font becomes 16 tall, starting 3
			// higher.
			if ((double)rectangleF.Height < (double)this.ShapeContext.GetFont().Height)
			{
				float y = (this.ShapeContext.GetFont().Height - rectangleF.Height) / 2f;
				rectangleF = new RectangleF(rectangleF.X, rectangleF.Y - y, rectangleF.Width, this.ShapeContext.GetFont().Height);
			}
			float num = AnnotationRenderer.GetFontQuarterSize(this.ShapeContext.GetFont());
			switch (this.ShapeContext.GetHorizontalAlignment())
			{
			// Left alignments trim the right edge by the font quarter size, and center alignments
			// shift the whole box right by it; other alignments keep the box as it is.
			case LabelAlignment.BottomLeft:
			case LabelAlignment.TopLeft:
				rectangleF.Width -= num;
				break;
			case LabelAlignment.BottomCenter:
			case LabelAlignment.TopCenter:
				rectangleF.X += num;
				break;
			}
			rectangleF.X += this.ShapeContext.GetTextMargins().GetLeft();
			rectangleF.Y += this.ShapeContext.GetTextMargins().GetTop();
			AnnotationRenderer.DrawLabel(this.GraphicsCanvas, this.ShapeContext, rectangleF, this.ShapeContext.GetText(), this.ShapeContext.GetTextDirection(), this.ShapeContext.GetFont(), this.ShapeContext.GetTextColor(), this.ShapeContext.GetHorizontalAlignment(), this.ShapeContext.GetVerticalAlignment());
		}
	}
}
