/*
 * Builds the outline of a six-sided shape with flat top and bottom edges and side points at half
 * height. The horizontal inset of the slanted corners comes from the first shape adjustment,
 * scaled against 21600 of the smaller side, or defaults to 0.24 of that side. A zero or negative
 * inset yields a plain rectangle instead.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;
namespace HexagonShapes
{
	internal class HexagonShape : EngineCore.ShapeBase
	{
		internal HexagonShape(RenderTargets.RenderContext context, float x, float y, Styling4.ShapeStyle style) : base(context,x,y,style)
		{
		}

		internal override System.Drawing.Drawing2D.GraphicsPath CreatePath(System.Drawing.RectangleF bounds)
		{
				System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
				float inset = 0f;
				// Example: with 100x60 bounds and no adjustment, the inset is 60 * 0.24 = 14.4.
				if (RenderContext.ShapeAdjustments.Items.Count > 0)
					inset = Math.Min(bounds.Width, bounds.Height) * 
						Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).
						GetValue()) / 21600f;
				else
					inset = Math.Min(bounds.Width, bounds.Height) * 0.24f;
				if ((inset <= 0.0))
				{
					graphicsPath.AddRectangle(bounds);
					graphicsPath.CloseFigure();
					return graphicsPath;
				}
				// The size comes from bounds while the offset comes from PositionX and PositionY.
				// With inset 14.4 on a 100x60 box, the top edge runs from x + 14.4 to x + 85.6 and
				// the side points sit at y + 30.
				PointF[] points = new PointF[] { new System.Drawing.PointF(inset + this.PositionX, this.PositionY), new System.Drawing.PointF(bounds.Width - inset + this.PositionX, this.PositionY), 
					new System.Drawing.PointF(bounds.Width + this.PositionX, (bounds.Height / 2f) + this.PositionY), new System.Drawing.PointF(bounds.Width - inset + this.PositionX, bounds.Height + this.PositionY), 
					new System.Drawing.PointF(inset + this.PositionX, bounds.Height + this.PositionY), new System.Drawing.PointF(this.PositionX, (bounds.Height / 2f) + this.PositionY)};
				// The six edges are added clockwise, starting at the top-left corner.
				graphicsPath.AddLine(points[0], points[1]);
				graphicsPath.AddLine(points[1], points[2]);
				graphicsPath.AddLine(points[2], points[3]);
				graphicsPath.AddLine(points[3], points[4]);
				graphicsPath.AddLine(points[4], points[5]);
				graphicsPath.AddLine(points[5], points[0]);
				graphicsPath.CloseFigure();
				return graphicsPath;
		}
	}

}
