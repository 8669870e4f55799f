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
	/// <summary>
	/// Draws a label shape: its background and border first, then the text inside the border and
	/// padding.
	/// </summary>
	internal class TextNodeRenderer : ShapeBase
	{
		internal TextNodeRenderer(RenderContext context, float x, float y, ShapeStyle style)
			: base(context, x, y, style)
		{
		}

		private void DrawBackground(RenderContext canvas, ShapeStyle style)
		{
			Brush brush;
			if (!style.a1GBaZsKn().Hidden)
			{
				GraphicsPath graphicsPath = new GraphicsPath();
				graphicsPath.AddRectangle(style.GetBounds());
				brush = AnnotationRenderer.CreatePathBrush(style.a1GBaZsKn(), graphicsPath);
				canvas.FillRectangle(brush, style.GetBounds());
			}
			if (!style.asq().HasNoLine())
			{
				// Corner settings are cleared while the border is drawn and restored afterwards,
				// so the style is left as it was found.
				BorderCorners corners = style.asq().GetStartHead();
				BorderCorners otherCorners = style.asq().GetEndHead();
				style.asq().SetStartHead(BorderCorners.None);
				style.asq().SetEndHead(BorderCorners.None);
				Pen pen = AnnotationRenderer.CreatePen(style.asq());
				if (style.asq().GetLineWidth() <= 1f)
				{
					canvas.DrawRectangle(pen, style.GetBounds().X, style.GetBounds().Y, style.GetWidth(), style.GetHeight());
				}
				else
				{
					canvas.DrawRectangle(pen, style.GetLeft(), style.GetTop(), style.GetWidth(), style.GetHeight());
				}
				style.asq().SetStartHead(corners);
				style.asq().SetEndHead(otherCorners);
			}
		}

		internal override void Render()
		{
			this.DrawBackground(this.GraphicsCanvas, this.ShapeContext);
			RectangleF rectangleF = this.ShapeContext.GetBounds();
			if (!this.ShapeContext.asq().HasNoLine())
			{
				// Shrinks the text area by half the border width on every side.
				rectangleF.Inflate((0f - this.ShapeContext.asq().GetLineWidth()) / 2f, (0f - this.ShapeContext.asq().GetLineWidth()) / 2f);
			}
			// Unlike bars, the height is fixed before the quarter-font adjustment, and only the
			// left and top padding are applied.
			if ((double)rectangleF.Height < (double)this.ShapeContext.GetFont().Height)
			{
				float y = (this.ShapeContext.GetFont().Height - rectangleF.Height) / 2f;
				rectangleF = new RectangleF(rectangleF.X, rectangleF.Y - y, rectangleF.Width, this.ShapeContext.GetFont().Height);
			}
			float num = AnnotationRenderer.GetFontQuarterSize(this.ShapeContext.GetFont());
			// Left alignments lose a quarter of the font size from the width, and centred ones
			// move right by that amount.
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
			AnnotationRenderer.DrawLabel(this.GraphicsCanvas, this.ShapeContext, rectangleF, this.ShapeContext.GetText(), this.ShapeContext.GetTextDirection(), this.ShapeContext.GetFont(), this.ShapeContext.GetTextColor(), this.ShapeContext.GetHorizontalAlignment(), this.ShapeContext.GetVerticalAlignment());
		}
	}
}
