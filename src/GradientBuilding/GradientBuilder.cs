using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Aspose.Cells.Drawing;
using PagePaths;

namespace GradientBuilding
{
	/// <summary>
	/// Splits a rectangle into the filled parts that draw a two-colour gradient.
	/// </summary>
	internal static class GradientBuilder
	{
		/// <summary>
		/// The filled parts of a two-colour gradient over the rectangle. The style gives the
		/// direction; the variant (1 to 4) gives the order of the colours: 1 from the first to the
		/// second colour, 2 the reverse, 3 the first colour at both ends and the second in the
		/// middle, 4 the reverse of 3. For the corner style the variant is the corner the first
		/// colour starts from (top left, top right, bottom left, bottom right).
		/// </summary>
		internal static ArrayList Build(Color color1, Color color2, RectangleF bounds, GradientStyleType style, int variant)
		{
			ArrayList parts = new ArrayList();
			if (bounds.Width <= 0 || bounds.Height <= 0)
			{
				return parts;
			}
			PagePath part = PagePath.F1ouPwHoP(bounds);
			Brush brush;
			if (style == GradientStyleType.FromCorner || style == GradientStyleType.FromCenter)
			{
				brush = CreateRadialBrush(color1, color2, bounds, style, variant);
			}
			else
			{
				LinearGradientMode mode;
				switch (style)
				{
					case GradientStyleType.Horizontal:
						mode = LinearGradientMode.Vertical;
						break;
					case GradientStyleType.DiagonalUp:
						mode = LinearGradientMode.BackwardDiagonal;
						break;
					case GradientStyleType.DiagonalDown:
						mode = LinearGradientMode.ForwardDiagonal;
						break;
					default:
						mode = LinearGradientMode.Horizontal;
						break;
				}
				Color start = variant == 2 || variant == 4 ? color2 : color1;
				Color end = variant == 2 || variant == 4 ? color1 : color2;
				// The brush rectangle is grown by one unit so that no wrapped colour line shows at
				// the far edge.
				RectangleF brushBounds = RectangleF.Inflate(bounds, 1f, 1f);
				LinearGradientBrush linear = new LinearGradientBrush(brushBounds, start, end, mode);
				if (variant == 3 || variant == 4)
				{
					linear.SetBlendTriangularShape(0.5f);
				}
				brush = linear;
			}
			part.method_3(brush);
			parts.Add(part);
			return parts;
		}

		private static Brush CreateRadialBrush(Color color1, Color color2, RectangleF bounds, GradientStyleType style, int variant)
		{
			GraphicsPath path = new GraphicsPath();
			PointF center;
			if (style == GradientStyleType.FromCenter)
			{
				center = new PointF(bounds.X + bounds.Width / 2f, bounds.Y + bounds.Height / 2f);
				path.AddRectangle(bounds);
			}
			else
			{
				float x = variant == 2 || variant == 4 ? bounds.Right : bounds.Left;
				float y = variant == 3 || variant == 4 ? bounds.Bottom : bounds.Top;
				center = new PointF(x, y);
				// The path reaches twice the rectangle away from the corner, so that the far
				// corner still lies inside it.
				path.AddRectangle(new RectangleF(x - bounds.Width, y - bounds.Height, bounds.Width * 2f, bounds.Height * 2f));
			}
			PathGradientBrush radial = new PathGradientBrush(path);
			radial.CenterPoint = center;
			bool reversed = style == GradientStyleType.FromCenter && variant == 2;
			radial.CenterColor = reversed ? color2 : color1;
			radial.SurroundColors = new Color[] { reversed ? color1 : color2 };
			return radial;
		}
	}
}
