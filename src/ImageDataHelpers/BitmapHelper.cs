using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ImageSizes;
using ImageDataFormats;

namespace ImageDataHelpers
{
	/// <summary>
	/// Finds the format and size of image data, names its file extension and saves images.
	/// </summary>
	internal static class BitmapHelper
	{
		/// <summary>
		/// The format of image data, read from its first bytes.
		/// </summary>
		/// <exception cref="ArgumentException">The data is of no format known here.</exception>
		internal static ImageInfo Xh7ZeEmZa(byte[] data)
		{
			if (data != null && data.Length >= 4)
			{
				if (data[0] == 0x89 && data[1] == 0x50 && data[2] == 0x4E && data[3] == 0x47)
				{
					return ImageInfo.Png;
				}
				if (data[0] == 0xFF && data[1] == 0xD8)
				{
					return ImageInfo.Jpeg;
				}
				if (data[0] == 0x47 && data[1] == 0x49 && data[2] == 0x46)
				{
					return ImageInfo.Gif;
				}
				if (data[0] == 0x42 && data[1] == 0x4D)
				{
					return ImageInfo.Bmp;
				}
				if ((data[0] == 0x49 && data[1] == 0x49 && data[2] == 0x2A && data[3] == 0) || (data[0] == 0x4D && data[1] == 0x4D && data[2] == 0 && data[3] == 0x2A))
				{
					return ImageInfo.Tiff;
				}
				if (data[0] == 0x1F && data[1] == 0x8B)
				{
					return ImageInfo.Wmz;
				}
				// A placeable metafile header, or the header of a plain one.
				if (BitConverter.ToInt32(data, 0) == -1698247209 || ((data[0] == 1 || data[0] == 2) && data[1] == 0 && data[2] == 9 && data[3] == 0))
				{
					return ImageInfo.Wmf;
				}
				if (data.Length >= 44 && BitConverter.ToInt32(data, 0) == 1 && data[40] == 0x20 && data[41] == 0x45 && data[42] == 0x4D && data[43] == 0x46)
				{
					return ImageInfo.Emf;
				}
				if (data[0] == 0 && data[1] == 0 && data[2] == 1 && data[3] == 0)
				{
					return ImageInfo.Icon;
				}
			}
			throw new ArgumentException("data");
		}

		/// <summary>
		/// The size in points and the resolution of image data: metafiles from their headers,
		/// other images as they decode.
		/// </summary>
		internal static ImageSize n0T8cnVeW(byte[] data)
		{
			ImageInfo format = Xh7ZeEmZa(data);
			if (format == ImageInfo.Wmf && BitConverter.ToInt32(data, 0) == -1698247209)
			{
				// The placeable header gives the bounds in units of which "inch" make an inch.
				double inch = BitConverter.ToUInt16(data, 14);
				double width = BitConverter.ToInt16(data, 10) - BitConverter.ToInt16(data, 6);
				double height = BitConverter.ToInt16(data, 12) - BitConverter.ToInt16(data, 8);
				return new ImageSize(width / inch * 72.0, height / inch * 72.0, inch);
			}
			if (format == ImageInfo.Emf)
			{
				// The frame is in hundredths of a millimetre.
				double width = BitConverter.ToInt32(data, 32) - BitConverter.ToInt32(data, 24);
				double height = BitConverter.ToInt32(data, 36) - BitConverter.ToInt32(data, 28);
				return new ImageSize(width / 2540.0 * 72.0, height / 2540.0 * 72.0, 96);
			}
			using (MemoryStream stream = new MemoryStream(data))
			using (Image image = Image.FromStream(stream))
			{
				double dpiX = image.HorizontalResolution <= 0 ? 96 : image.HorizontalResolution;
				double dpiY = image.VerticalResolution <= 0 ? 96 : image.VerticalResolution;
				return new ImageSize(image.Width / dpiX * 72.0, image.Height / dpiY * 72.0, dpiX);
			}
		}

		/// <summary>
		/// The size in points and the resolution of a PNG image.
		/// </summary>
		internal static ImageSize AYbF8cQNT(byte[] data)
		{
			return n0T8cnVeW(data);
		}

		/// <summary>
		/// The extension of a file that holds an image of the format.
		/// </summary>
		internal static string Z13ufvjmS(ImageInfo format)
		{
			switch (format)
			{
				case ImageInfo.Jpeg:
					return "jpeg";
				case ImageInfo.Icon:
					return "ico";
				default:
					return format.ToString().ToLowerInvariant();
			}
		}

		/// <summary>
		/// A blank bitmap of the size in pixels, with an alpha channel.
		/// </summary>
		internal static Bitmap NewBitmap(int width, int height)
		{
			return new Bitmap(Math.Max(1, width), Math.Max(1, height), PixelFormat.Format32bppArgb);
		}

		/// <summary>
		/// Saves an image as a JPEG of the quality (0 to 100).
		/// </summary>
		internal static void SaveJpeg(Image image, Stream stream, int quality)
		{
			ImageCodecInfo codec = null;
			foreach (ImageCodecInfo info in ImageCodecInfo.GetImageEncoders())
			{
				if (info.FormatID == ImageFormat.Jpeg.Guid)
				{
					codec = info;
					break;
				}
			}
			if (codec == null)
			{
				image.Save(stream, ImageFormat.Jpeg);
				return;
			}
			using (EncoderParameters parameters = new EncoderParameters(1))
			{
				parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)Math.Max(0, Math.Min(100, quality)));
				image.Save(stream, codec, parameters);
			}
		}
	}
}
