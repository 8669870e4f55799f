using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace App.Shapes.LightningBolt
{
	/// <summary>
	/// Eleven-point jagged burst built from fixed fractions of the size.
	/// </summary>
	internal class LightningBoltShape : EngineCore.ShapeBase
	{
		internal LightningBoltShape(RenderTargets.RenderContext context, float x, float y, Styling4.ShapeStyle style) : base (context, x, y, style)
		{
		}

		internal override System.Drawing.Drawing2D.GraphicsPath CreatePath(System.Drawing.RectangleF bounds)
		{
				System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
				float x = this.PositionX, y = this.PositionY, width = (float)bounds.Width, height = (float)bounds.Height;
				var points = new PointF[11];
				// Orientations 2 to 4 mirror orientation 1. Case 4 mirrors it horizontally (x
				// becomes 1 - x), case 2 mirrors it vertically, and case 3 does both. For example,
				// point 1 at 0.4 width in case 1 becomes 0.6 width in case 4.
				switch (RenderContext.Orientation)
				{
					case 1:
						// Points are listed in outline order, alternating outer tips and inner
						// notches. Reordering them makes the polygon cross itself.
						points[0] = new System.Drawing.PointF(x, y + (0.18f * height));
						points[1] = new System.Drawing.PointF(x + (0.4f * width), y);
						points[2] = new System.Drawing.PointF(x + (0.6f * width), y + (0.28f * height));
						points[3] = new System.Drawing.PointF(x + (0.51f * width), y + (0.32f * height));
						points[4] = new System.Drawing.PointF(x + (0.77f * width), y + (0.56f * height));
						points[5] = new System.Drawing.PointF(x + (0.7f * width), y + (0.6f * height));
						points[6] = new System.Drawing.PointF(x + width, y + height);
						points[7] = new System.Drawing.PointF(x + (0.47f * width), y + (0.7f * height));
						points[8] = new System.Drawing.PointF(x + (0.59f * width), y + (0.65f * height));
						points[9] = new System.Drawing.PointF(x + (0.24f * width), y + (0.46f * height));
						points[10] = new System.Drawing.PointF(x + (0.35f * width), y + (0.4f * height));
						break;
					case 2:
						points[0] = new System.Drawing.PointF(x + width, y);
						points[1] = new System.Drawing.PointF(x + (0.7f * width), y + (0.4f * height));
						points[2] = new System.Drawing.PointF(x + (0.77f * width), y + (0.44f * height));
						points[3] = new System.Drawing.PointF(x + (0.51f * width), y + (0.68f * height));
						points[4] = new System.Drawing.PointF(x + (0.6f * width), y + (0.72f * height));
						points[5] = new System.Drawing.PointF(x + (0.4f * width), y + height);
						points[6] = new System.Drawing.PointF(x, y + (0.82f * height));
						points[7] = new System.Drawing.PointF(x + (0.35f * width), y + (0.6f * height));
						points[8] = new System.Drawing.PointF(x + (0.24f * width), y + (0.54f * height));
						points[9] = new System.Drawing.PointF(x + (0.59f * width), y + (0.35f * height));
						points[10] = new System.Drawing.PointF(x + (0.47f * width), y + (0.3f * height));
						break;
					case 3:
						points[0] = new System.Drawing.PointF(x, y);
						points[1] = new System.Drawing.PointF(x + (0.3f * width), y + (0.4f * height));
						points[2] = new System.Drawing.PointF(x + (0.23f * width), y + (0.44f * height));
						points[3] = new System.Drawing.PointF(x + (0.49f * width), y + (0.68f * height));
						points[4] = new System.Drawing.PointF(x + (0.4f * width), y + (0.72f * height));
						points[5] = new System.Drawing.PointF(x + (0.6f * width), y + height);
						points[6] = new System.Drawing.PointF(x + width, y + (0.82f * height));
						points[7] = new System.Drawing.PointF(x + (0.65f * width), y + (0.6f * height));
						points[8] = new System.Drawing.PointF(x + (0.76f * width), y + (0.54f * height));
						points[9] = new System.Drawing.PointF(x + (0.41f * width), y + (0.35f * height));
						points[10] = new System.Drawing.PointF(x + (0.53f * width), y + (0.3f * height));
						break;
					case 4:
						points[0] = new System.Drawing.PointF(x + width, y + (0.18f * height));
						points[1] = new System.Drawing.PointF(x + (0.6f * width), y);
						points[2] = new System.Drawing.PointF(x + (0.4f * width), y + (0.28f * height));
						points[3] = new System.Drawing.PointF(x + (0.49f * width), y + (0.32f * height));
						points[4] = new System.Drawing.PointF(x + (0.23f * width), y + (0.56f * height));
						points[5] = new System.Drawing.PointF(x + (0.3f * width), y + (0.6f * height));
						points[6] = new System.Drawing.PointF(x, y + height);
						points[7] = new System.Drawing.PointF(x + (0.53f * width), y + (0.7f * height));
						points[8] = new System.Drawing.PointF(x + (0.41f * width), y + (0.65f * height));
						points[9] = new System.Drawing.PointF(x + (0.76f * width), y + (0.46f * height));
						points[10] = new System.Drawing.PointF(x + (0.65f * width), y + (0.4f * height));
						break;
					// For any other orientation all eleven points stay at (0,0), so the polygon
					// has no area.
					default:
						break;
				}
				// AddPolygon already closes the figure; CloseFigure only finishes it.
				graphicsPath.AddPolygon(points);
				graphicsPath.CloseFigure();
				return graphicsPath;
		}
	}

}
