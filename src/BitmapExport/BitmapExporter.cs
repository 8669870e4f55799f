/*
 * Turns a page drawn through a render callback into raster output, either saved to a stream in the
 * configured format or returned as a Bitmap. When options.tLp1UarWy is set, the page is first
 * recorded as an EMF in an in-memory stream through a MetafileRenderer, and ScaleToDpi then
 * redraws that recording at the requested horizontal and vertical resolution; otherwise the
 * callback draws directly and the existing bitmap is used. SaveImage picks the path by format:
 * JPEG adds a quality parameter, TIFF adds a compression choice that may force 1-bit output, and
 * any other format is saved after scaling. Export disposes the bitmap and graphics when it
 * finishes, so a second Export call finds no bitmap and does nothing.
 */
namespace BitmapExport
{
	internal class BitmapExporter : global::PageExportTargets.ExportBase
	{
		/// <summary>
		/// Target bitmap that this exporter disposes: Dispose releases it and nulls the field, and
		/// the save paths and ScaleToDpi dispose the instance passed to them.
		/// </summary>
		private global::System.Drawing.Bitmap bitmap;

		private global::System.Drawing.Imaging.ImageFormat imageFormat;

		private global::System.IO.Stream outputStream;

		private Aspose.Cells.Rendering.ImageOrPrintOptions options;

		/// <summary>
		/// Holds the recorded EMF between rendering and ScaleToDpi; it stays null unless the
		/// tLp1UarWy path runs, and ScaleToDpi closes it after reading.
		/// </summary>
		private global::System.IO.Stream metafileStream;

		private global::ExportRenderCallbacks.RenderCallback renderCallback;

		internal BitmapExporter(global::System.Drawing.Graphics graphics, global::System.Drawing.Bitmap bitmap, global::System.Drawing.Imaging.ImageFormat format, Aspose.Cells.Rendering.ImageOrPrintOptions options, global::System.IO.Stream stream, global::ExportRenderCallbacks.RenderCallback callback)
			: base(graphics)
		{
			this.bitmap = bitmap;
			imageFormat = format;
			// A null options argument is replaced by a default instance, so later reads of options
			// need no null check.
			if (options == null)
				this.options = new Aspose.Cells.Rendering.ImageOrPrintOptions();
			else
				this.options = options;
			outputStream = stream;
			metafileStream = null;
			renderCallback = callback;
		}

		public override void Export()
		{
			// A true result from iew(14028) returns before the try block, so nothing is rendered
			// and nothing is disposed.
			if (global::Resources2.FeatureFlags.iew(14028))
				return;
			// When the bitmap or the output stream is missing, nothing is rendered or disposed.
			if (bitmap != null && outputStream != null)
			{
				try
				{
					if (options.tLp1UarWy)
					{
						metafileStream = new global::System.IO.MemoryStream();
						Aspose.Cells.Rendering.ImageOrPrintOptions metafileOptions = null;
						// Records an EMF the size of the bitmap into metafileStream. The factory
						// result is cast to MetafileRenderer, so any other type makes the cast
						// throw. In MetafileRenderer.Render, BufferInMemory set to true selects
						// direct recording into the given stream with header adjustment, instead
						// of the second rescaling pass.
						global::RenderTargets.RenderContext renderer = global::PageExporterFactories.ExporterFactory.ZksNttDJC(global::PageExporterFactories.ExporterFactory.lrNZ70LIH, bitmap.Width, bitmap.Height, global::System.Drawing.Imaging.ImageFormat.Emf, metafileOptions, metafileStream, renderCallback);
						((global::MetafileExport.MetafileRenderer)(object)renderer).BufferInMemory = true;
						renderer.RunDrawing();
						// SaveImage goes through ScaleToDpi, which finds metafileStream non-null
						// and rasterises the recording instead of using the bitmap's own pixels.
						SaveImage(bitmap, outputStream);
					}
					else
					{
						renderCallback.RenderByType();
						SaveImage(bitmap, outputStream);
					}
				}
				finally
				{
					// Runs even when rendering or saving throws, so the bitmap and graphics are
					// always released here.
					Dispose();
				}
				return;
			}
		}

		public override global::System.Drawing.Bitmap ExportToBitmap()
		{
			if (bitmap == null)
				return null;
			// Unlike Export, only the graphics are released at the end, because the returned
			// bitmap goes to the caller.
			try
			{
				if (options.tLp1UarWy)
				{
					metafileStream = new global::System.IO.MemoryStream();
					Aspose.Cells.Rendering.ImageOrPrintOptions metafileOptions = null;
					global::RenderTargets.RenderContext renderer = global::PageExporterFactories.ExporterFactory.ZksNttDJC(global::PageExporterFactories.ExporterFactory.lrNZ70LIH, bitmap.Width, bitmap.Height, global::System.Drawing.Imaging.ImageFormat.Emf, metafileOptions, metafileStream, renderCallback);
					((global::MetafileExport.MetafileRenderer)(object)renderer).BufferInMemory = true;
					renderer.RunDrawing();
					// Returns a new bitmap rasterised from the recording at the requested
					// resolution; ScaleToDpi disposes the bitmap passed to it.
					return ScaleToDpi(bitmap);
				}
				renderCallback.RenderByType();
				return bitmap;
			}
			finally
			{
				ReleaseGraphics();
			}
		}

		public override void ReleaseGraphics()
		{
			if (graphics != null)
			{
				graphics.Dispose();
				graphics = null;
			}
		}

		public override void Dispose()
		{
			if (bitmap != null)
			{
				bitmap.Dispose();
				bitmap = null;
			}
			ReleaseGraphics();
		}

		private void SaveImage(global::System.Drawing.Bitmap source, global::System.IO.Stream stream)
		{
			if (imageFormat == global::System.Drawing.Imaging.ImageFormat.Jpeg)
			{
				SaveJpeg(source, stream);
				return;
			}
			if (imageFormat == global::System.Drawing.Imaging.ImageFormat.Tiff)
			{
				SaveTiff(source, stream);
				return;
			}
			// When no metafile is pending, ScaleToDpi returns source itself, so the Dispose below
			// releases source too.
			global::System.Drawing.Bitmap scaled = ScaleToDpi(source);
			scaled.Save(stream, imageFormat);
			scaled.Dispose();
		}

		private void SaveJpeg(global::System.Drawing.Bitmap source, global::System.IO.Stream stream)
		{
			Aspose.Cells.Rendering.ImageOrPrintOptions imageOrPrintOptions = options;
			// Quality outside 0 to 100 throws ArgumentOutOfRangeException before anything reaches
			// the stream; both 0 and 100 are accepted.
			if (imageOrPrintOptions.Quality < 0 || imageOrPrintOptions.Quality > 100)
				throw new global::System.ArgumentOutOfRangeException(global::Resources2.FeatureFlags.IUuZohKNx(292542));
			global::System.Drawing.Imaging.EncoderParameter encoderParameter = new global::System.Drawing.Imaging.EncoderParameter(global::System.Drawing.Imaging.Encoder.Quality, (long)imageOrPrintOptions.Quality);
			// GetEncoder returns null if no installed encoder has this MIME type.
			global::System.Drawing.Imaging.ImageCodecInfo imageCodecInfo = GetEncoder(global::Resources2.FeatureFlags.IUuZohKNx(292612));
			global::System.Drawing.Imaging.EncoderParameters encoderParameters = new global::System.Drawing.Imaging.EncoderParameters(1);
			encoderParameters.Param[0] = encoderParameter;
			global::System.Drawing.Bitmap scaled = ScaleToDpi(source);
			scaled.Save(stream, imageCodecInfo, encoderParameters);
			scaled.Dispose();
		}

		private void SaveTiff(global::System.Drawing.Bitmap source, global::System.IO.Stream stream)
		{
			// A true result from iew(14032) returns without writing anything to the stream.
			if (global::Resources2.FeatureFlags.iew(14032))
				return;
			Aspose.Cells.Rendering.ImageOrPrintOptions imageOrPrintOptions = options;
			// LZW is the default, and any compression value not listed below also maps to it. RLE
			// and both CCITT cases set monochrome, so the image is reduced to 1 bit per pixel
			// before encoding.
			global::System.Drawing.Imaging.EncoderValue value = global::System.Drawing.Imaging.EncoderValue.CompressionLZW;
			bool monochrome = false;
			switch (imageOrPrintOptions.TiffCompression)
			{
			case Aspose.Cells.Rendering.TiffCompression.CompressionNone:
				value = global::System.Drawing.Imaging.EncoderValue.CompressionNone;
				break;
			case Aspose.Cells.Rendering.TiffCompression.CompressionRle:
				monochrome = true;
				value = global::System.Drawing.Imaging.EncoderValue.CompressionRle;
				break;
			case Aspose.Cells.Rendering.TiffCompression.CompressionCCITT3:
				monochrome = true;
				value = global::System.Drawing.Imaging.EncoderValue.CompressionCCITT3;
				break;
			case Aspose.Cells.Rendering.TiffCompression.CompressionCCITT4:
				monochrome = true;
				value = global::System.Drawing.Imaging.EncoderValue.CompressionCCITT4;
				break;
			default:
				value = global::System.Drawing.Imaging.EncoderValue.CompressionLZW;
				break;
			}
			global::System.Drawing.Bitmap result = null;
			if (!monochrome)
				result = ScaleToDpi(source);
			else
			{
				// Scaling runs before the 1-bit conversion, so thresholding works on pixels at the
				// output resolution.
				result = ScaleToDpi(source);
				result = ConvertToMonochrome(result, imageOrPrintOptions);
			}
			global::System.Drawing.Imaging.ImageCodecInfo imageCodecInfo = GetEncoder(global::Resources2.FeatureFlags.IUuZohKNx(292636));
			global::System.Drawing.Imaging.Encoder encoder = global::System.Drawing.Imaging.Encoder.Compression;
			global::System.Drawing.Imaging.EncoderParameters encoderParameters = new global::System.Drawing.Imaging.EncoderParameters(1);
			global::System.Drawing.Imaging.EncoderParameter encoderParameter = new global::System.Drawing.Imaging.EncoderParameter(encoder, (long)value);
			encoderParameters.Param[0] = encoderParameter;
			// Only the compression value goes to the encoder; the pixel format comes from result,
			// which is 1-bit in the monochrome cases.
			result.Save(stream, imageCodecInfo, encoderParameters);
			result.Dispose();
		}

		/// <summary>
		/// Rasterises the recorded EMF only when tLp1UarWy is set and metafileStream holds a
		/// recording. Otherwise it returns source unchanged, so the argument and the result are
		/// then the same object.
		/// </summary>
		internal global::System.Drawing.Bitmap ScaleToDpi(global::System.Drawing.Bitmap source)
		{
			Aspose.Cells.Rendering.ImageOrPrintOptions imageOrPrintOptions = options;
			global::System.IO.Stream stream = metafileStream;
			if (imageOrPrintOptions.tLp1UarWy && stream != null)
			{
				// Rewinds so reading starts at the header, whatever position the writer left.
				stream.Seek(0L, global::System.IO.SeekOrigin.Begin);
				global::System.Drawing.Image image = global::System.Drawing.Image.FromStream(stream);
				// Example: a 1000 px metafile with graphics at 96 dpi and 150 requested gives 1000 ×
				// 150 / 96 + 0.5, which is 1562 after truncation.
				int width = (int)(image.Width * imageOrPrintOptions.HorizontalResolution / graphics.DpiX + 0.5f);
				int height = (int)(image.Height * imageOrPrintOptions.VerticalResolution / graphics.DpiY + 0.5f);
				// 32-bit ARGB keeps transparent areas of the recording transparent, and
				// SetResolution stores the requested DPI in the saved file.
				global::System.Drawing.Bitmap scaled = new global::System.Drawing.Bitmap(width, height, global::System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				scaled.SetResolution((float)imageOrPrintOptions.HorizontalResolution, (float)imageOrPrintOptions.VerticalResolution);
				using (global::System.Drawing.Graphics graphics = global::System.Drawing.Graphics.FromImage(scaled))
				{
					graphics.DrawImage(image, 0, 0, scaled.Width, scaled.Height);
				}
				// The recording stream is closed and source is disposed, so after this call only
				// the returned bitmap is usable.
				stream.Close();
				if (source != null)
					source.Dispose();
				return scaled;
			}
			return source;
		}

		/// <summary>
		/// Thresholds each pixel to one bit and packs eight pixels per byte, most significant bit
		/// first. A source that is not 32-bit ARGB is first copied into a temporary ARGB bitmap,
		/// which is disposed at the end; source itself is never disposed here.
		/// </summary>
		private global::System.Drawing.Bitmap ConvertToMonochrome(global::System.Drawing.Bitmap source, Aspose.Cells.Rendering.ImageOrPrintOptions imageOptions)
		{
			if (source == null)
				return source;
			global::System.Drawing.Bitmap argbBitmap = null;
			if (source.PixelFormat != global::System.Drawing.Imaging.PixelFormat.Format32bppArgb)
			{
				argbBitmap = new global::System.Drawing.Bitmap(source.Width, source.Height, global::System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				argbBitmap.SetResolution((float)imageOptions.HorizontalResolution, (float)imageOptions.VerticalResolution);
				using (global::System.Drawing.Graphics graphics = global::System.Drawing.Graphics.FromImage(argbBitmap))
				{
					graphics.DrawImageUnscaled(source, 0, 0);
				}
			}
			else
				argbBitmap = source;
			global::System.Drawing.Imaging.BitmapData sourceData = argbBitmap.LockBits(new global::System.Drawing.Rectangle(0, 0, argbBitmap.Width, argbBitmap.Height), global::System.Drawing.Imaging.ImageLockMode.ReadOnly, global::System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			// The whole locked block, row padding included, is copied to a managed array before
			// UnlockBits, so the loop reads the array and not locked memory.
			int size = sourceData.Stride * sourceData.Height;
			byte[] sourceBytes = new byte[size];
			global::System.Runtime.InteropServices.Marshal.Copy(sourceData.Scan0, sourceBytes, 0, size);
			argbBitmap.UnlockBits(sourceData);
			global::System.Drawing.Bitmap monoBitmap = new global::System.Drawing.Bitmap(argbBitmap.Width, argbBitmap.Height, global::System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
			monoBitmap.SetResolution((float)imageOptions.HorizontalResolution, (float)imageOptions.VerticalResolution);
			global::System.Drawing.Imaging.BitmapData monoData = monoBitmap.LockBits(new global::System.Drawing.Rectangle(0, 0, monoBitmap.Width, monoBitmap.Height), global::System.Drawing.Imaging.ImageLockMode.WriteOnly, global::System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
			size = monoData.Stride * monoData.Height;
			byte[] monoBytes = new byte[size];
			int sourceIndex = 0;
			int monoIndex = 0;
			int sum = 0;
			byte packed = 0;
			int mask = 128;
			int height = argbBitmap.Height;
			int width = argbBitmap.Width;
			// A pixel sets its bit when blue plus green plus red exceeds 500, out of a maximum of
			// 765; 200, 200, 200 sums to 600 and sets it, while 160, 160, 160 sums to 480 and
			// leaves it clear. Alpha is ignored.
			int threshold = 500;
			for (int i = 0; i < height; i++)
			{
				// Each row starts at its own stride offset in both buffers, because stride can
				// include padding past the pixel data.
				sourceIndex = i * sourceData.Stride;
				monoIndex = i * monoData.Stride;
				packed = 0;
				mask = 128;
				for (int j = 0; j < width; j++)
				{
					// Sums the bytes at offsets 0, 1 and 2 (blue, green, red) of each 4-byte pixel.
					sum = sourceBytes[sourceIndex] + sourceBytes[sourceIndex + 1] + sourceBytes[sourceIndex + 2];
					if (sum > threshold)
						packed += (byte)mask;
					// After the eighth pixel, the byte is stored and the mask resets to the top
					// bit.
					if (mask == 1)
					{
						monoBytes[monoIndex] = packed;
						monoIndex++;
						packed = 0;
						mask = 128;
					}
					else
						mask >>= 1;
					sourceIndex += 4;
				}
				// Flushes a partial last byte. With a width of 10, one byte is stored after eight
				// pixels, and the last two pixels sit in the top two bits of the next byte, with
				// mask at 32.
				if (mask != 128)
					monoBytes[monoIndex] = packed;
			}
			global::System.Runtime.InteropServices.Marshal.Copy(monoBytes, 0, monoData.Scan0, size);
			monoBitmap.UnlockBits(monoData);
			if (argbBitmap != source)
				argbBitmap.Dispose();
			return monoBitmap;
		}

		/// <summary>
		/// Searches the installed encoders in order and returns the first whose MIME type equals
		/// the argument exactly, or null if none matches.
		/// </summary>
		private global::System.Drawing.Imaging.ImageCodecInfo GetEncoder(string mimeType)
		{
			global::System.Drawing.Imaging.ImageCodecInfo[] imageEncoders = global::System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
			for (int i = 0; i < imageEncoders.Length; i++)
			{
				if (imageEncoders[i].MimeType == mimeType)
					return imageEncoders[i];
			}
			return null;
		}
	}
}
