/*
 * Draws a bar shape as a filled, outlined rectangle and then places its label inside it. Render
 * calls DrawBackground first so the label paints over the fill and border. It then narrows the
 * bounds by half the line width, a font-based alignment offset and the text margins. Last, it
 * makes the box at least one font height tall before AnnotationRenderer.DrawLabel draws the text.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using ArrowheadStyles;
using Annotations.Rendering;
using RenderTargets;
using EngineCore;
using Styling4;
using ShapeKind;

namespace Diagrams.Bars
{
	internal class BarRenderer : ShapeBase
	{
		internal BarRenderer(RenderContext context, float x, float y, ShapeStyle style)
			: base(context, x, y, style)
		{
		}

		private static void DrawBackground(RenderContext canvas, ShapeStyle style)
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
				// Arrowheads are cleared only while the pen is built, so the rectangle outline
				// carries none, and the original heads are put back afterward because the line
				// format belongs to the style and keeps its heads for later calls.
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
			BarRenderer.DrawBackground(this.GraphicsCanvas, this.ShapeContext);
			if (this.ShapeContext.PresetType == 1)
			{
				// Only preset type 1 resets the canvas transform, and it does so after the
				// background is drawn, so the reset affects just the label.
				this.GraphicsCanvas.ResetTransform();
			}
			RectangleF rectangleF = this.ShapeContext.GetBounds();
			if (!this.ShapeContext.GetLineFormat().HasNoLine())
			{
				// Negative inflation pulls each side in by half the line width: a 4-wide line on
				// 100 by 40 bounds leaves 96 by 36, keeping text off the border.
				rectangleF.Inflate((0f - this.ShapeContext.GetLineFormat().GetLineWidth()) / 2f, (0f - this.ShapeContext.GetLineFormat().GetLineWidth()) / 2f);
			}
			float num = AnnotationRenderer.GetFontQuarterSize(this.ShapeContext.GetFont());
			switch (this.ShapeContext.GetHorizontalAlignment())
			{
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
			rectangleF.Width -= this.ShapeContext.GetTextMargins().GetRight();
			rectangleF.Height -= this.ShapeContext.GetTextMargins().GetBottom();
			if ((double)rectangleF.Height < (double)this.ShapeContext.GetFont().Height)
			{
				// A box shorter than the font grows to the font height around the same center:
				// height 10 with font height 16 moves Y up 3 and sets the height to 16.
				float num2 = (this.ShapeContext.GetFont().Height - rectangleF.Height) / 2f;
				rectangleF = new RectangleF(rectangleF.X, rectangleF.Y - num2, rectangleF.Width, this.ShapeContext.GetFont().Height);
			}
			AnnotationRenderer.DrawLabel(this.GraphicsCanvas, this.ShapeContext, rectangleF, this.ShapeContext.GetText(), this.ShapeContext.GetTextDirection(), this.ShapeContext.GetFont(), this.ShapeContext.GetTextColor(), this.ShapeContext.GetHorizontalAlignment(), this.ShapeContext.GetVerticalAlignment());
		}
	}
}
