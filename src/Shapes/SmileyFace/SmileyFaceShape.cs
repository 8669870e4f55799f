using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Shapes.SmileyFace
{
	// 笑脸
	internal class SmileyFaceShape : EngineCore.ShapeBase
	{
		/// <summary>
		/// Only passes the canvas, position and style through to the base shape. All drawing
		/// happens in Render.
		/// </summary>
		internal SmileyFaceShape(RenderTargets.RenderContext drawCtrl, float left, float top, Styling4.ShapeStyle arrow)
		  : base(drawCtrl, left, top, arrow)
		{

		}

		/// <summary>
		/// Draws the face ellipse, two eyes and a mouth inside the box from
		/// RenderContext.GetBounds(). The mouth is an arc whose bend comes from the first shape
		/// adjustment.
		/// </summary>
		internal override void Render()
		{
			do
			{
				// Save the current smoothing mode so it can be restored at the end, after
				// anti-aliased drawing.
				System.Drawing.Drawing2D.SmoothingMode olditem = Canvas.GetSmoothingMode();
				Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);

				RectangleF rectBackSpace = new RectangleF(Left, Top, RenderContext.GetBounds().Width, RenderContext.GetBounds().Height);

				GraphicsPath path = new GraphicsPath();
				path.AddEllipse(rectBackSpace);
				// The eye fills come from RenderContext.GetFill(), and the face brush is made before
				// that call, so keep this order.
				Brush brush = ChartGraphics.GraphicsHelper.CreatePathBrush(RenderContext.GetFill(), path);
				Pen pen = ChartGraphics.GraphicsHelper.CreateDashedPen(RenderContext.GetLine());

				Canvas.FillEllipse(brush, rectBackSpace);
				Canvas.DrawEllipse(ChartGraphics.GraphicsHelper.CreateDashedPen(RenderContext.GetLine()), rectBackSpace);

				RenderContext.GetFill().GetFillColor();
				GraphicsPath pathPpLeft = new GraphicsPath();
				// The left eye is a tenth of the box in each direction, with its corner at 30%
				// across and 30% down. The same numbers are repeated for the fill and outline
				// calls below, so change all three together.
				pathPpLeft.AddEllipse(RenderContext.GetLeft() + RenderContext.GetBounds().Width * 0.3f + Offset,
									  RenderContext.GetTop() + RenderContext.GetBounds().Height * 0.3f + Offset,
									  RenderContext.GetBounds().Width * 0.1f,
									  RenderContext.GetBounds().Height * 0.1f);

				Brush brushLeft = null;
				if (RenderContext.GetFill().IsColorless())
					brushLeft = ChartGraphics.GraphicsHelper.CreatePathBrushWithOffset(RenderContext.GetFill(), pathPpLeft, 0.8f, 0.0f);
				else
					brushLeft = ChartGraphics.GraphicsHelper.CreateRectShadedBrush(RenderContext.GetFill(), rectBackSpace, 0.8f, 0.0f);

				Canvas.FillEllipse(brushLeft,
									 RenderContext.GetLeft() + RenderContext.GetBounds().Width * 0.3f + Offset,
									 RenderContext.GetTop() + RenderContext.GetBounds().Height * 0.3f + Offset,
									 RenderContext.GetBounds().Width * 0.1f,
									 RenderContext.GetBounds().Height * 0.1f);
				Canvas.DrawEllipse(pen,
									 RenderContext.GetLeft() + RenderContext.GetBounds().Width * 0.3f + Offset,
									 RenderContext.GetTop() + RenderContext.GetBounds().Height * 0.3f + Offset,
									 RenderContext.GetBounds().Width * 0.1f,
									 RenderContext.GetBounds().Height * 0.1f);

				GraphicsPath pathPpRight = new GraphicsPath();
				// The right eye matches the left one but sits at 60% across.
				pathPpRight.AddEllipse(RenderContext.GetLeft() + RenderContext.GetBounds().Width * 0.6f + Offset,
									  RenderContext.GetTop() + RenderContext.GetBounds().Height * 0.3f + Offset,
									  RenderContext.GetBounds().Width * 0.1f,
									  RenderContext.GetBounds().Height * 0.1f);

				Brush brushRight = null;
				if (RenderContext.GetFill().IsColorless())
					brushRight = ChartGraphics.GraphicsHelper.CreatePathBrushWithOffset(RenderContext.GetFill(), pathPpRight, 0.8f, 0.0f);
				else
					brushRight = ChartGraphics.GraphicsHelper.CreateRectShadedBrush(RenderContext.GetFill(), rectBackSpace, 0.8f, 0.0f);

				Canvas.FillEllipse(brushRight,
									 RenderContext.GetLeft() + RenderContext.GetBounds().Width * 0.6f + Offset,
									 RenderContext.GetTop() + RenderContext.GetBounds().Height * 0.3f + Offset,
									 RenderContext.GetBounds().Width * 0.1f,
									 RenderContext.GetBounds().Height * 0.1f);
				Canvas.DrawEllipse(pen,
									 RenderContext.GetLeft() + RenderContext.GetBounds().Width * 0.6f + Offset,
									 RenderContext.GetTop() + RenderContext.GetBounds().Height * 0.3f + Offset,
									 RenderContext.GetBounds().Width * 0.1f,
									 RenderContext.GetBounds().Height * 0.1f);

				// The mouth spans from 2/9 to 7/9 of the box width, 70% down. Its band is a tenth
				// of the box height. For a 90 by 100 box: left 20, top 70, span 50, band 10.
				float btPosPercX = 2.0f;
				float btPosPercY = 7.0f;
				float btPosPfectverticalAngle = 5.0f;
				float horizontalAngle = 1.0f;
				float left = btPosPercX * RenderContext.GetBounds().Width / 9.0f;
				float top = btPosPercY * RenderContext.GetBounds().Height / 10.0f;
				float height = btPosPfectverticalAngle * RenderContext.GetBounds().Width / 9.0f;
				float width = horizontalAngle * RenderContext.GetBounds().Height / 10.0f;
				float verticalAngle = 0.0f;
				float radius = 0.0f;
				float flagAngle = 0.0f;

				float testPX = 0.0f;
				// With no adjustment, the default bend is half the band, so a 10 band gives 5 and
				// a slight smile.
				if (RenderContext.ShapeAdjustments.Values.Count > 0)
				{
					testPX = Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue());
					// The raw value 16473 gives a straight mouth. Each 1888 above or below it
					// moves the bend by one band, up or down. For example, 18361 gives +10 on a 10
					// band, and 14585 gives -10.
					if (testPX < 16473)
						verticalAngle = -((16473 - testPX)/1888.0f)*width;
					else if (testPX == 16473)
						verticalAngle = 0.0f;
					else
						verticalAngle = (testPX - 16473)/1888.0f*width;
				}
				else
				{
					verticalAngle = 0.5f*width;
				}

				float t2 = Math.Abs(verticalAngle);
				// A zero bend would divide by zero, so radius and angle are left at 0 and a
				// straight line is drawn below.
				if (t2 != 0.0f)
				{
					// The radius is t2 + span²/(16·t2). With span 50 and t2 5, the radius is
					// 2900/80 = 36.25. The half sweep is then asin(25/36.25) ≈ 43.6°.
					radius = (16.0f*t2*t2 + height*height)/16.0f/t2;
					flagAngle = (float)(180*Math.Asin(height/2/radius)/Math.PI);
				}

				// A negative bend sweeps around 270°, the top of the circle, which gives a frown.
				// A positive bend sweeps around 90°, the bottom, which gives a smile. Each arc is
				// centred on the mouth span.
				if (verticalAngle < 0.0f)
					Canvas.DrawArc(pen, left + height/2.0f - radius + Offset + RenderContext.GetLeft(), top + width/2.0f - t2 + Offset + RenderContext.GetTop(), 2 * radius, 2 * radius, 270.0f - flagAngle, 2 * flagAngle);
				else if (verticalAngle > 0.0f)
					Canvas.DrawArc(pen, left + height/2.0f - radius + Offset + RenderContext.GetLeft(), top + width/2.0f + t2 - 2 * radius + Offset + RenderContext.GetTop(), 2 * radius, 2 * radius, 90.0f - flagAngle, 2 * flagAngle);
				else
					Canvas.DrawLine(pen, left + Offset + RenderContext.GetLeft(), top + width/2.0f + Offset + RenderContext.GetTop(), left + height + Offset + RenderContext.GetLeft(), top + width/2.0f + Offset + RenderContext.GetTop());

				// Restore the smoothing mode only after the base drawing step, so that step also
				// draws anti-aliased.
				base.DrawStyleText();
				Canvas.SetSmoothingMode(olditem);
			} while (false);
		}
	}
}
