/*
 * Stores picture-fill options, with each numeric setter clamping its input to a fixed range, and
 * turns an image plus a target rectangle into a GDI+ brush. CreateBrush reads only useTexture,
 * scaleMode and tileScale. It either tiles the image as is, stretches it to the rectangle, or
 * scales it to the rectangle's width and tiles it so a tile edge meets the rectangle's bottom.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using hj;
using rSIuSsZguphWNafbyM6;
using rx5t2nZvDijy8hgddF1;
using PictureFillModes;

namespace Texturing
{
	internal class TextureSettings
	{
		private int flags;

		private bool useTexture;

		private double offsetX;

		private double offsetY;

		private double scaleX;

		private double scaleY;

		private FillStyle fillStyle;

		private ImageSource imageSource;

		private ScaleMode scaleMode;

		private double cropLeft;

		private double cropTop;

		private double cropRight;

		private double cropBottom;

		private double tileScale;

		/// <summary>
		/// Defaults are texture off, Tile fill, Default source, Stretch scale mode and tile scale
		/// 1; offsets, scales and crops start at 0.
		/// </summary>
		public TextureSettings()
		{
			flags = 0;
			useTexture = false;
			fillStyle = FillStyle.Tile;
			imageSource = ImageSource.Default;
			scaleMode = ScaleMode.Stretch;
			tileScale = 1.0;
		}

		[SpecialName]
		public void SetUseTexture(bool a)
		{
			useTexture = a;
		}

		[SpecialName]
		public void SetOffsetX(double a)
		{
			offsetX = Clamp(a, -2112.0, 2112.0);
		}

		[SpecialName]
		public void SetOffsetY(double a)
		{
			offsetY = Clamp(a, -2112.0, 2112.0);
		}

		[SpecialName]
		public void SetScaleX(double a)
		{
			scaleX = Clamp(a, 0.0, 100.0);
		}

		[SpecialName]
		public void SetScaleY(double a)
		{
			scaleY = Clamp(a, 0.0, 100.0);
		}

		[SpecialName]
		public void SetFillStyle(FillStyle a)
		{
			fillStyle = a;
		}

		[SpecialName]
		public void SetImageSource(ImageSource a)
		{
			imageSource = a;
		}

		[SpecialName]
		public void SetScaleMode(ScaleMode a)
		{
			scaleMode = a;
		}

		[SpecialName]
		public void SetCropLeft(double a)
		{
			cropLeft = Clamp(a, -100.0, 100.0);
		}

		[SpecialName]
		public void SetCropTop(double a)
		{
			cropTop = Clamp(a, -100.0, 100.0);
		}

		[SpecialName]
		public void SetCropRight(double a)
		{
			cropRight = Clamp(a, -100.0, 100.0);
		}

		[SpecialName]
		public void SetCropBottom(double a)
		{
			cropBottom = Clamp(a, -100.0, 100.0);
		}

		/// <summary>
		/// Returns a limited to the range [b, c]; a NaN input fails both comparisons and comes back
		/// unchanged.
		/// </summary>
		private double Clamp(double a, double b, double c)
		{
			if (a < b)
			{
				return b;
			}
			if (a > c)
			{
				return c;
			}
			return a;
		}

		[SpecialName]
		public void SetTileScale(double a)
		{
			// Tile scale is kept within 0 to 1e9. A value of 0 makes CreateBrush use the
			// fit-width size.
			if (a < 0.0)
			{
				tileScale = 0.0;
			}
			else if (a > 1.0E+09)
			{
				tileScale = 1.0E+09;
			}
			else
			{
				tileScale = a;
			}
		}

		internal Brush CreateBrush(Image a, RectangleF b)
		{
			if (!useTexture)
			{
				// With texturing off, the original image is tiled at its own size and b is
				// ignored.
				return new TextureBrush(a, WrapMode.Tile);
			}
			if (scaleMode == ScaleMode.Stretch)
			{
				// Stretch draws the whole image into a bitmap of b's truncated size, so a width or
				// height that truncates to 0 cannot produce a Bitmap.
				Bitmap stretched = new Bitmap((int)b.Width, (int)b.Height);
				Graphics stretchGraphics = Graphics.FromImage(stretched);
				RectangleF stretchDest = new RectangleF(0f, 0f, stretched.Width, stretched.Height);
				RectangleF stretchSource = new RectangleF(0f, 0f, a.Width, a.Height);
				stretchGraphics.DrawImage(a, stretchDest, stretchSource, GraphicsUnit.Pixel);
				return new TextureBrush(stretched);
			}
			Bitmap bitmap;
			// Width always matches b, and height keeps the image's aspect ratio divided by
			// tileScale. For example, a 200x100 image in a 400-wide rectangle gives height 200, or
			// 100 at tileScale 2.
			if (scaleMode == ScaleMode.FitWidth || tileScale <= 0.0)
			{
				bitmap = new Bitmap((int)b.Width, (int)((float)a.Height * b.Width / (float)a.Width));
			}
			else
			{
				bitmap = new Bitmap((int)b.Width, (int)((float)a.Height * b.Width / (float)a.Width / tileScale));
			}
			Graphics graphics = Graphics.FromImage(bitmap);
			RectangleF destRect = new RectangleF(0f, 0f, bitmap.Width, bitmap.Height);
			RectangleF srcRect = new RectangleF(0f, 0f, a.Width, a.Height);
			graphics.DrawImage(a, destRect, srcRect, GraphicsUnit.Pixel);
			// The translation shifts the tiling so a tile boundary lands on b's bottom edge. With
			// b.Height 450 and tile height 200, the remainder is 50, tiles start at b.Y - 150, and
			// edges fall at b.Y + 50, 250 and 450.
			int remainder = (int)b.Height % bitmap.Height;
			TextureBrush textureBrush = new TextureBrush(bitmap);
			Matrix matrix = new Matrix();
			matrix.Translate(b.X, b.Y - (float)(bitmap.Height - remainder));
			textureBrush.Transform = matrix;
			return textureBrush;
		}
	}
}
