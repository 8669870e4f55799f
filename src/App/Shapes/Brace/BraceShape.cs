/*
 * Draws a curly-brace outline, either as a filled region or as a stroked curve, inside a box whose
 * position comes from the shape and whose size comes from the render context. The corner radius
 * and the height of the central tip are read from up to two shape adjustments; each is scaled
 * against 21600 as the full height, and defaults are used when an adjustment is absent. The
 * orientation value selects which side the central tip points to. The canvas smoothing mode is
 * switched to anti-aliasing for the drawing and restored afterwards.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;
namespace App.Shapes.Brace
{
	internal class BraceShape : EngineCore.ShapeBase
	{
		internal BraceShape(RenderTargets.RenderContext context, float x, float y, Styling4.ShapeStyle style) : base (context,x,y,style)
		{
		}

		internal override void DrawShape()
		{
					float left = this.Left;
					float top = this.Top;
					// Width and height come from the context bounds, while left and top come from
					// the shape, so the brace fills the context's size at the shape's position.
					float width = RenderContext.GetBounds().Width;
					float height = RenderContext.GetBounds().Height;
					// The previous mode is kept so that it can be restored after drawing.
					SmoothingMode SmoothingMode_backup = Canvas.GetSmoothingMode();
					Canvas.SetSmoothingMode(System.Drawing.Drawing2D.SmoothingMode.AntiAlias);
					System.Drawing.RectangleF rectangleF = new System.Drawing.RectangleF(this.Left, this.Top, width, height);
					// A new brush and pen are created on every call, from the current fill and
					// line settings.
					System.Drawing.Brush brush = ChartGraphics.GraphicsHelper.CreateRectBrush(RenderContext.GetFill(), rectangleF);
					System.Drawing.Pen pen = ChartGraphics.GraphicsHelper.CreateDashedPen(RenderContext.GetLine());
					float cornerSize = 0f;
					float midPoint = 0f;
					// An adjustment value maps linearly onto the height: with height 200 and a
					// value of 2160, the radius is 200 * 2160 / 21600 = 20.
					if (RenderContext.ShapeAdjustments.Items.Count == 2)
					{
						// With two adjustments, the first always sets the corner radius and the
						// second always sets the tip position, whatever their ids.
						cornerSize = height * Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetValue()) / 21600f;
						midPoint = height * Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[1])).GetValue()) / 21600f;
					}
					else if (RenderContext.ShapeAdjustments.Items.Count == 1)
					{
						// With a single adjustment, its id decides which value it replaces, and
						// the other value falls back to its default.
						if (((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetId() == 327)
						{
							cornerSize = height * Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetValue()) / 21600f;
						}
						else
						{
							cornerSize = height / 10f;
						}
						if (((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetId() == 328)
						{
							midPoint = height * Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetValue()) / 21600f;
						}
						else
						{
							// 3h/6 places the tip at half the height; with height 200 the tip is
							// at 100 and the default radius is 20.
							midPoint = 3f * height / 6f;
						}
					}
					else
					{
						cornerSize = height / 10f;
						midPoint = 3f * height / 6f;
					}
					// The stems run downward only while midPoint is at least 2 * cornerSize and
					// height - midPoint is at least 2 * cornerSize, which the defaults (0.1 and
					// 0.5 of height) satisfy. Orientation values other than 1 to 4 draw nothing
					// here, but the text is still drawn.
					switch (RenderContext.Orientation)
					{
						// In cases 1 and 2, the ends sit on the right edge and the stems sit at
						// mid-width. The middle arcs reach the left edge at top + midPoint, so the
						// tip points left.
						case 1:
						case 2:
							if (!RenderContext.GetFill().IsNone())
							{
								System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
								// In GDI+, angles grow clockwise with y pointing down, so 270 is
								// the top of the ellipse and sweeping -90 ends at its left point,
								// which is where the stem begins.
								graphicsPath.AddArc(left + (width / 2f), top, width, 2f * cornerSize, 270f, -90f);
								graphicsPath.AddLine(left + width / 2f, top + cornerSize, left + width / 2f, top + midPoint - cornerSize);
								graphicsPath.AddArc(left - (width / 2f), top + (midPoint - 2f * cornerSize), width, 2f * cornerSize, 0f, 90f);
								graphicsPath.AddArc(left - (width / 2f), top + midPoint, width, 2f * cornerSize, 270f, 90f);
								graphicsPath.AddLine(left + (width / 2f), top + midPoint + cornerSize, left + width / 2f, top + height - cornerSize);
								graphicsPath.AddArc(left + (width / 2f), top + (height - 2f * cornerSize), width, 2f * cornerSize, 180f, -90f);
								// CloseFigure joins the bottom end back to the top end with a
								// straight chord, and the fill covers the area between that chord
								// and the curve.
								graphicsPath.CloseFigure();
								Canvas.FillPath(brush, graphicsPath);
							}
							if (!RenderContext.GetLine().IsNone())
							{
								// The outline is stroked as separate arcs and lines rather than as
								// the fill path, so the closing chord is never drawn.
								Canvas.DrawArc(pen, left + (width / 2f), top, width, 2f * cornerSize, 270f, -90f);
								Canvas.DrawArc(pen, left - (width / 2f), top + (midPoint - 2f * cornerSize), width, 2f * cornerSize, 0f, 90f);
								Canvas.DrawArc(pen, left - (width / 2f), top + midPoint, width, 2f * cornerSize, 270f, 90f);
								Canvas.DrawArc(pen, left + (width / 2f), top + (height - 2f * cornerSize), width, 2f * cornerSize, 180f, -90f);
								Canvas.DrawLine(pen, left + (width / 2f), top + cornerSize, left + width / 2f, top + midPoint - cornerSize);
								Canvas.DrawLine(pen, left + (width / 2f), top + midPoint + cornerSize, left + width / 2f, top + height - cornerSize);
							}
							break;
						// Cases 3 and 4 mirror the geometry: the ends sit on the left edge and the
						// tip reaches the right edge at top + midPoint.
						case 3:
						case 4:
							if (!RenderContext.GetFill().IsNone())
							{
								System.Drawing.Drawing2D.GraphicsPath graphicsPath2 = new System.Drawing.Drawing2D.GraphicsPath();
								graphicsPath2.AddArc(left - (width / 2f), top, width, 2f * cornerSize, 270f, 90f);
								graphicsPath2.AddLine(left + (width / 2f), top + cornerSize, left + width / 2f, top + midPoint - cornerSize);
								graphicsPath2.AddArc(left + (width / 2f), top + (midPoint - 2f * cornerSize), width, 2f * cornerSize, 180f, -90f);
								graphicsPath2.AddArc(left + (width / 2f), top + midPoint, width, 2f * cornerSize, 270f, -90f);
								graphicsPath2.AddLine(left + (width / 2f), top + midPoint + cornerSize, left + width / 2f, top + height - cornerSize);
								graphicsPath2.AddArc(left - (width / 2f), top + (height - 2f * cornerSize), width, 2f * cornerSize, 0f, 90f);
								graphicsPath2.CloseFigure();
								Canvas.FillPath(brush, graphicsPath2);
							}
							if (!RenderContext.GetLine().IsNone())
							{
								Canvas.DrawArc(pen, left - (width / 2f), top, width, 2f * cornerSize, 270f, 90f);
								Canvas.DrawArc(pen, left + (width / 2f), top + (midPoint - 2f * cornerSize), width, 2f * cornerSize, 180f, -90f);
								Canvas.DrawArc(pen, left + (width / 2f), top + midPoint, width, 2f * cornerSize, 270f, -90f);
								Canvas.DrawArc(pen, left - (width / 2f), top + (height - 2f * cornerSize), width, 2f * cornerSize, 0f, 90f);
								Canvas.DrawLine(pen, left + (width / 2f), top + cornerSize, left + width / 2f, top + midPoint - cornerSize);
								Canvas.DrawLine(pen, left + (width / 2f), top + midPoint + cornerSize, left + width / 2f, top + height - cornerSize);
							}
							break;
					}
					// Text is drawn after the brace so that it sits on top of it, and it is drawn
					// before the smoothing mode is restored.
					this.DrawText();
					Canvas.SetSmoothingMode(SmoothingMode_backup);
		}
	}
}
