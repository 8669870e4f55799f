/*
 * Records the page drawn by a render callback into an EMF written to a caller's stream. Render has
 * two modes. When BufferInMemory is false and options.tLp1UarWy is set, the page is recorded into
 * a private memory stream and then replayed into the output stream at a size scaled to the
 * requested resolution. Otherwise it is recorded straight into the output stream. Both modes call
 * AdjustHeader on the finished output, which rescales the header's bounds, frame and device size
 * to match the options, and both leave the stream rewound to its start without closing it.
 */
namespace MetafileExport
{
	internal class MetafileRenderer : global::PageExportTargets.ExportBase
	{
		/// <summary>
		/// Static, so one value applies to every instance; both recording passes give it to the
		/// Metafile constructor.
		/// </summary>
		internal static global::System.Drawing.Imaging.EmfType MetafileType;

		private global::System.IO.Stream outputStream;

		private int width;

		private int height;

		/// <summary>
		/// Set before rendering; true forces direct recording into the output stream, whatever
		/// tLp1UarWy holds.
		/// </summary>
		internal bool BufferInMemory;

		private Aspose.Cells.Rendering.ImageOrPrintOptions options;

		private global::ExportRenderCallbacks.RenderCallback renderCallback;

		static MetafileRenderer()
		{
			MetafileType = global::System.Drawing.Imaging.EmfType.EmfOnly;
		}

		internal MetafileRenderer(int width, int height, Aspose.Cells.Rendering.ImageOrPrintOptions options, global::System.IO.Stream stream, global::ExportRenderCallbacks.RenderCallback callback)
		{
			outputStream = stream;
			this.width = width;
			this.height = height;
			// A null options argument is replaced by a default instance.
			if (options == null)
				this.options = new Aspose.Cells.Rendering.ImageOrPrintOptions();
			else
				this.options = options;
			renderCallback = callback;
		}

		public override void Render()
		{
			// All of Render runs only when iew(14020) returns true; otherwise the call does
			// nothing.
			if (global::Resources2.FeatureFlags.iew(14020))
			{
				if (outputStream == null)
					return;
				global::System.IO.MemoryStream bufferStream = null;
				global::System.Drawing.Bitmap probeBitmap = null;
				global::System.Drawing.Graphics probeGraphics = null;
				global::System.IntPtr hdc = global::System.IntPtr.Zero;
				global::System.Drawing.Imaging.Metafile metafile = null;
				try
				{
					// A 1×1 bitmap exists only to supply a device context that serves as the
					// reference device for the Metafile constructor.
					probeBitmap = new global::System.Drawing.Bitmap(1, 1);
					probeGraphics = global::System.Drawing.Graphics.FromImage(probeBitmap);
					hdc = probeGraphics.GetHdc();
					if (!BufferInMemory && options.tLp1UarWy)
					{
						bufferStream = new global::System.IO.MemoryStream();
						metafile = new global::System.Drawing.Imaging.Metafile(bufferStream, hdc, new global::System.Drawing.RectangleF(0f, 0f, width, height), global::System.Drawing.Imaging.MetafileFrameUnit.Pixel, MetafileType);
					}
					else
						metafile = new global::System.Drawing.Imaging.Metafile(outputStream, hdc, new global::System.Drawing.RectangleF(0f, 0f, width, height), global::System.Drawing.Imaging.MetafileFrameUnit.Pixel, MetafileType);
					graphics = global::System.Drawing.Graphics.FromImage(metafile);
					// The measurer wraps graphics, so text is measured against the metafile's own
					// graphics.
					SetMeasurer(new global::GdiTextMeasure.TextMeasurer(graphics));
					// Color.Empty has all ARGB bits zero, so this fills the frame with fully
					// transparent pixels before the callback draws.
					graphics.FillRectangle(new global::System.Drawing.SolidBrush(global::System.Drawing.Color.Empty), 0, 0, width, height);
					renderCallback.RenderByType();
				}
				finally
				{
					// The drawing surface is disposed first, which finishes the recording, then the
					// metafile, before the header is read or the stream is rewound, so the recorded
					// bytes are finished. The device context is released before its Graphics is
					// disposed.
					Dispose();
					if (metafile != null)
						metafile.Dispose();
					if (hdc != global::System.IntPtr.Zero)
						probeGraphics.ReleaseHdc(hdc);
					if (probeGraphics != null)
						probeGraphics.Dispose();
					if (probeBitmap != null)
						probeBitmap.Dispose();
					// In buffered mode the memory stream is only rewound here; header adjustment
					// waits for the second pass.
					if (!BufferInMemory && options.tLp1UarWy)
						bufferStream.Seek(0L, global::System.IO.SeekOrigin.Begin);
					else
					{
						AdjustHeader(outputStream);
						outputStream.Seek(0L, global::System.IO.SeekOrigin.Begin);
					}
				}
				// Second pass: replays the buffered recording into outputStream at the scaled
				// size.
				if (!BufferInMemory && options.tLp1UarWy && bufferStream != null)
				{
					global::System.Drawing.Graphics metafileGraphics = null;
					try
					{
						probeBitmap = new global::System.Drawing.Bitmap(1, 1);
						probeGraphics = global::System.Drawing.Graphics.FromImage(probeBitmap);
						// New probe objects are created because the first pass disposed them, and
						// hdc is reassigned so the finally block releases this context.
						hdc = probeGraphics.GetHdc();
						global::System.Drawing.Image image = global::System.Drawing.Image.FromStream(bufferStream);
						// Example: an 800-pixel recording, 300 dpi requested and a probe bitmap at
						// 96 dpi give 800 × 300 / 96 + 0.5, which truncates to 2500.
						int scaledWidth = (int)(image.Width * options.HorizontalResolution / probeBitmap.HorizontalResolution + 0.5f);
						int scaledHeight = (int)(image.Height * options.VerticalResolution / probeBitmap.VerticalResolution + 0.5f);
						metafile = new global::System.Drawing.Imaging.Metafile(outputStream, hdc, new global::System.Drawing.RectangleF(0f, 0f, scaledWidth, scaledHeight), global::System.Drawing.Imaging.MetafileFrameUnit.Pixel, MetafileType);
						metafileGraphics = global::System.Drawing.Graphics.FromImage(metafile);
						metafileGraphics.DrawImage(image, 0, 0, scaledWidth, scaledHeight);
					}
					finally
					{
						if (metafileGraphics != null)
						{
							metafileGraphics.Dispose();
							metafileGraphics = null;
						}
						if (metafile != null)
							metafile.Dispose();
						if (hdc != global::System.IntPtr.Zero)
							probeGraphics.ReleaseHdc(hdc);
						if (probeGraphics != null)
							probeGraphics.Dispose();
						if (probeBitmap != null)
							probeBitmap.Dispose();
						// The header is patched after the drawing surface and the metafile are
						// disposed and before the rewind, so readers start at offset 0 of a
						// finished file.
						AdjustHeader(outputStream);
						outputStream.Seek(0L, global::System.IO.SeekOrigin.Begin);
						if (bufferStream != null)
						{
							bufferStream.Close();
							bufferStream = null;
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads EMF header fields at the standard fixed offsets: bounds at 8, frame at 24, device
		/// size in pixels at 72 and device size in millimetres at 80, all decoded as 32-bit
		/// integers with BitConverter. It reads and writes outputStream, and returns without
		/// changing anything when iew(14024) is true.
		/// </summary>
		private void AdjustHeader(global::System.IO.Stream stream)
		{
			if (global::Resources2.FeatureFlags.iew(14024))
				return;
			outputStream.Seek(8L, global::System.IO.SeekOrigin.Begin);
			byte[] boundsBytes = new byte[16];
			outputStream.Read(boundsBytes, 0, 16);
			int boundsLeft = global::System.BitConverter.ToInt32(boundsBytes, 0);
			int boundsTop = global::System.BitConverter.ToInt32(boundsBytes, 4);
			int boundsRight = global::System.BitConverter.ToInt32(boundsBytes, 8);
			int boundsBottom = global::System.BitConverter.ToInt32(boundsBytes, 12);
			outputStream.Seek(24L, global::System.IO.SeekOrigin.Begin);
			byte[] frameBytes = new byte[16];
			outputStream.Read(frameBytes, 0, 16);
			int frameLeft = global::System.BitConverter.ToInt32(frameBytes, 0);
			int frameTop = global::System.BitConverter.ToInt32(frameBytes, 4);
			int frameRight = global::System.BitConverter.ToInt32(frameBytes, 8);
			int frameBottom = global::System.BitConverter.ToInt32(frameBytes, 12);
			outputStream.Seek(72L, global::System.IO.SeekOrigin.Begin);
			byte[] deviceBytes = new byte[8];
			outputStream.Read(deviceBytes, 0, 8);
			int deviceWidth = global::System.BitConverter.ToInt32(deviceBytes, 0);
			int deviceHeight = global::System.BitConverter.ToInt32(deviceBytes, 4);
			byte[] millimeterBytes = new byte[8];
			outputStream.Read(millimeterBytes, 0, 8);
			int millimeterWidth = global::System.BitConverter.ToInt32(millimeterBytes, 0);
			int millimeterHeight = global::System.BitConverter.ToInt32(millimeterBytes, 4);
			// Device DPI is pixels per inch taken from the header: 1920 pixels over 508 mm is 1920
			// / 20, or 96.
			float deviceDpiX = (float)deviceWidth / ((float)millimeterWidth / 25.4f);
			float deviceDpiY = (float)deviceHeight / ((float)millimeterHeight / 25.4f);
			// Example: a device at 96 dpi with 192 requested gives a scale of 0.5, so a bounds
			// right of 1000 is written as 500 and a device width of 1920 as 3840. The millimetre
			// size is not rewritten, so the header then implies 192 dpi. The int casts truncate
			// toward zero.
			float scaleX = deviceDpiX / (float)options.HorizontalResolution;
			float scaleY = deviceDpiY / (float)options.VerticalResolution;
			outputStream.Seek(8L, global::System.IO.SeekOrigin.Begin);
			outputStream.Write(global::System.BitConverter.GetBytes((int)((float)boundsLeft * scaleX)), 0, 4);
			outputStream.Write(global::System.BitConverter.GetBytes((int)((float)boundsTop * scaleY)), 0, 4);
			outputStream.Write(global::System.BitConverter.GetBytes((int)((float)boundsRight * scaleX)), 0, 4);
			outputStream.Write(global::System.BitConverter.GetBytes((int)((float)boundsBottom * scaleY)), 0, 4);
			outputStream.Write(global::System.BitConverter.GetBytes((int)((float)frameLeft * scaleX)), 0, 4);
			outputStream.Write(global::System.BitConverter.GetBytes((int)((float)frameTop * scaleY)), 0, 4);
			outputStream.Write(global::System.BitConverter.GetBytes((int)((float)frameRight * scaleX)), 0, 4);
			outputStream.Write(global::System.BitConverter.GetBytes((int)((float)frameBottom * scaleY)), 0, 4);
			outputStream.Seek(72L, global::System.IO.SeekOrigin.Begin);
			outputStream.Write(global::System.BitConverter.GetBytes((int)((float)deviceWidth / scaleX)), 0, 4);
			outputStream.Write(global::System.BitConverter.GetBytes((int)((float)deviceHeight / scaleY)), 0, 4);
		}

		public override global::System.Drawing.Bitmap GetBitmap()
		{
			// Always throws InvalidOperationException, because this renderer produces a metafile
			// stream and never a bitmap.
			throw new global::System.InvalidOperationException(global::Resources2.FeatureFlags.IUuZohKNx(292500));
		}

		public override void ReleaseGraphics()
		{
			if (graphics != null)
			{
				graphics.Dispose();
				graphics = null;
			}
		}

		/// <summary>
		/// Releases only the graphics; the output stream is not closed.
		/// </summary>
		public override void Dispose()
		{
			ReleaseGraphics();
		}
	}
}
