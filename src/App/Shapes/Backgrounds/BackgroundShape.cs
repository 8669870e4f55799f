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
			bool flag = !style.alj().IsUnfilled();
			if (flag)
			{
				GraphicsPath graphicsPath = new GraphicsPath();
				graphicsPath.AddRectangle(style.method_7());
				Brush brush = GraphicsHelper.CreatePathBrush(style.alj(), graphicsPath);
				canvas.FillRectangle(brush, style.method_7());
			}
			bool flag2 = !style.VyWqTodJk().IsEnabled();
			if (flag2)
			{
				// The line ends are saved and cleared only while the dashed pen is built, then put
				// back, so the style is unchanged after the call.
				LineEndType startCap = style.VyWqTodJk().GetStartCap();
				LineEndType endCap = style.VyWqTodJk().GetEndCap();
				style.VyWqTodJk().SetStartCap(global::LineEndType.None);
				style.VyWqTodJk().SetEndCap(global::LineEndType.None);
				Pen pen = GraphicsHelper.CreateDashedPen(style.VyWqTodJk());
				canvas.DrawRectangle(pen, style.i8WM6N85F(), style.IxhH1MT2o(), style.DEq1unbZr(), style.EQMQ03lHS());
				style.VyWqTodJk().SetStartCap(startCap);
				style.VyWqTodJk().SetEndCap(endCap);
			}
		}

		internal override void Draw()
		{
			BackgroundShape.DrawBackground(this.Canvas, this.RenderContext);
			RectangleF rectangleF = this.RenderContext.method_7();
			bool flag = !this.RenderContext.VyWqTodJk().IsEnabled();
			if (flag)
			{
				// A visible border is centred on the edge, so the label area shrinks by half the
				// line width on each side and text stays clear of the stroke.
				rectangleF.Inflate(-(this.RenderContext.VyWqTodJk().GetLineWidth() / 2f), -(this.RenderContext.VyWqTodJk().GetLineWidth() / 2f));
			}
			float num = GraphicsHelper.GetQuarterFontSize(this.RenderContext.gU2i2WrH6());
			// Left alignments are indented by a quarter of the font size; right alignments lose
			// that amount plus 5 from the width.
			bool flag2 = this.RenderContext.HyDCShUaW() == LabelAlignment.Left || this.RenderContext.HyDCShUaW() == LabelAlignment.BottomLeft;
			if (flag2)
			{
				rectangleF.X += num;
			}
			else
			{
				bool flag3 = this.RenderContext.HyDCShUaW() == LabelAlignment.Right || this.RenderContext.HyDCShUaW() == LabelAlignment.BottomRight;
				if (flag3)
				{
					rectangleF.Width -= num + 5f;
				}
			}
			// The offsets are applied after alignment, so they shift the label without changing
			// its width.
			rectangleF.X += (float)this.RenderContext.alf().Q7kNNBZsV();
			rectangleF.Y += (float)this.RenderContext.alf().amc();
			// A box shorter than the font is grown to the font height around the same centre. For
			// example, a height of 10 with a font of 16 moves Y up by 3 and sets the height to 16.
			bool flag4 = (double)rectangleF.Height < (double)this.RenderContext.gU2i2WrH6().Height;
			if (flag4)
			{
				float num2 = (this.RenderContext.gU2i2WrH6().Height - rectangleF.Height) / 2f;
				rectangleF = new RectangleF(rectangleF.X, rectangleF.Y - num2, rectangleF.Width, (float)this.RenderContext.gU2i2WrH6().Height);
			}
			GraphicsHelper.DrawLabel(this.Canvas, this.RenderContext, rectangleF, this.RenderContext.BpN0ZYODf(), this.RenderContext.GetTextDirection(), this.RenderContext.gU2i2WrH6(), this.RenderContext.RbOwrQjRt(), this.RenderContext.HyDCShUaW(), this.RenderContext.alk());
		}
	}
}
