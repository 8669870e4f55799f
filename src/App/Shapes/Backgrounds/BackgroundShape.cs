using al;
using ChartGraphics;
using RenderTargets;
using EngineCore;
using ShapeKind;
using Styling4;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace App.Shapes.Backgrounds
{
	internal class BackgroundShape : ShapeBase
	{
		internal BackgroundShape(RenderContext canvas, float x, float y, ShapeStyle style) : base(canvas, x, y, style)
		{
		}

		/// <summary>
		/// Fills the bounds with the style's brush unless that check says otherwise, then draws a
		/// dashed outline when the line is not enabled.
		/// </summary>
		private static void DrawBackground(RenderContext canvas, ShapeStyle style)
		{
			bool flag = !style.GetFill().IsUnfilled();
			if (flag)
			{
				GraphicsPath graphicsPath = new GraphicsPath();
				graphicsPath.AddRectangle(style.GetBounds());
				Brush brush = GraphicsHelper.CreatePathBrush(style.GetFill(), graphicsPath);
				canvas.FillRectangle(brush, style.GetBounds());
			}
			bool flag2 = !style.GetLine().IsEnabled();
			if (flag2)
			{
				// The line ends are saved and cleared only while the dashed pen is built, then put
				// back, so the style is unchanged after the call.
				LineEndType startCap = style.GetLine().GetStartCap();
				LineEndType endCap = style.GetLine().GetEndCap();
				style.GetLine().SetStartCap(global::LineEndType.None);
				style.GetLine().SetEndCap(global::LineEndType.None);
				Pen pen = GraphicsHelper.CreateDashedPen(style.GetLine());
				canvas.DrawRectangle(pen, style.GetLeft(), style.GetTop(), style.GetWidth(), style.GetHeight());
				style.GetLine().SetStartCap(startCap);
				style.GetLine().SetEndCap(endCap);
			}
		}

		internal override void Draw()
		{
			BackgroundShape.DrawBackground(this.Canvas, this.RenderContext);
			RectangleF rectangleF = this.RenderContext.GetBounds();
			bool flag = !this.RenderContext.GetLine().IsEnabled();
			if (flag)
			{
				// A visible border is centred on the edge, so the label area shrinks by half the
				// line width on each side and text stays clear of the stroke.
				rectangleF.Inflate(-(this.RenderContext.GetLine().GetLineWidth() / 2f), -(this.RenderContext.GetLine().GetLineWidth() / 2f));
			}
			float num = GraphicsHelper.GetQuarterFontSize(this.RenderContext.GetFont());
			// Left alignments are indented by a quarter of the font size; right alignments lose
			// that amount plus 5 from the width.
			bool flag2 = this.RenderContext.GetHorizontalAlignment() == LabelAlignment.Left || this.RenderContext.GetHorizontalAlignment() == LabelAlignment.BottomLeft;
			if (flag2)
			{
				rectangleF.X += num;
			}
			else
			{
				bool flag3 = this.RenderContext.GetHorizontalAlignment() == LabelAlignment.Right || this.RenderContext.GetHorizontalAlignment() == LabelAlignment.BottomRight;
				if (flag3)
				{
					rectangleF.Width -= num + 5f;
				}
			}
			// The offsets are applied after alignment, so they shift the label without changing
			// its width.
			rectangleF.X += this.RenderContext.GetTextMargins().GetLeft();
			rectangleF.Y += this.RenderContext.GetTextMargins().GetTop();
			// A box shorter than the font is grown to the font height around the same centre. For
			// example, a height of 10 with a font of 16 moves Y up by 3 and sets the height to 16.
			bool flag4 = (double)rectangleF.Height < (double)this.RenderContext.GetFont().Height;
			if (flag4)
			{
				float num2 = (this.RenderContext.GetFont().Height - rectangleF.Height) / 2f;
				rectangleF = new RectangleF(rectangleF.X, rectangleF.Y - num2, rectangleF.Width, (float)this.RenderContext.GetFont().Height);
			}
			GraphicsHelper.DrawLabel(this.Canvas, this.RenderContext, rectangleF, this.RenderContext.GetText(), this.RenderContext.GetTextDirection(), this.RenderContext.GetFont(), this.RenderContext.GetTextColor(), this.RenderContext.GetHorizontalAlignment(), this.RenderContext.GetVerticalAlignment());
		}
	}
}
