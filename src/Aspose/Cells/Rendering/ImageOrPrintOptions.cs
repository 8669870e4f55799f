using System.Drawing.Imaging;

namespace Aspose.Cells.Rendering
{
	/// <summary>
	/// Options for rendering worksheets to images or a printer.
	/// </summary>
	public class ImageOrPrintOptions
	{
		/// <summary>
		/// Whether pages are first recorded as a metafile and then drawn at the requested
		/// resolution, instead of being drawn at it directly.
		/// </summary>
		internal bool tLp1UarWy;

		private ImageFormat imageFormat = ImageFormat.Png;

		private ImageFormat chartImageType = ImageFormat.Png;

		private SaveFormat saveFormat;

		private int horizontalResolution = 96;

		private int verticalResolution = 96;

		private int quality = 100;

		private TiffCompression tiffCompression = TiffCompression.CompressionLZW;

		private bool onePagePerSheet;

		private bool onlyArea;

		private bool originalPageSize;

		private PrintingPageType printingPage = PrintingPageType.Default;

		private string embededImageNameInSvg;

		private bool isPrint = true;

		/// <summary>
		/// Gets or sets the format of the images the pages are saved as.
		/// </summary>
		public ImageFormat ImageFormat
		{
			get { return this.imageFormat; }
			set { this.imageFormat = value; }
		}

		/// <summary>
		/// Gets or sets the format charts are drawn in on a page.
		/// </summary>
		public ImageFormat ChartImageType
		{
			get { return this.chartImageType; }
			set { this.chartImageType = value; }
		}

		/// <summary>
		/// Gets or sets the document format (XPS, SVG) the pages are saved as instead of an image:
		/// setting one of them leaves the pages no image format.
		/// </summary>
		public SaveFormat SaveFormat
		{
			get { return this.saveFormat; }
			set
			{
				this.saveFormat = value;
				if (value == SaveFormat.XPS || value == SaveFormat.SVG)
				{
					this.imageFormat = null;
				}
			}
		}

		/// <summary>
		/// Gets or sets the horizontal resolution of the images in dots per inch.
		/// </summary>
		public int HorizontalResolution
		{
			get { return this.horizontalResolution; }
			set { this.horizontalResolution = value; }
		}

		/// <summary>
		/// Gets or sets the vertical resolution of the images in dots per inch.
		/// </summary>
		public int VerticalResolution
		{
			get { return this.verticalResolution; }
			set { this.verticalResolution = value; }
		}

		/// <summary>
		/// Gets or sets the quality of JPEG images, 0 to 100.
		/// </summary>
		public int Quality
		{
			get { return this.quality; }
			set { this.quality = value; }
		}

		/// <summary>
		/// Gets or sets the compression of TIFF images.
		/// </summary>
		public TiffCompression TiffCompression
		{
			get { return this.tiffCompression; }
			set { this.tiffCompression = value; }
		}

		/// <summary>
		/// Gets or sets whether each sheet is laid out on a single page sized to it.
		/// </summary>
		public bool OnePagePerSheet
		{
			get { return this.onePagePerSheet; }
			set { this.onePagePerSheet = value; }
		}

		/// <summary>
		/// Gets or sets whether the sheet's page scaling is kept as it is and only the area is laid
		/// out.
		/// </summary>
		public bool OnlyArea
		{
			get { return this.onlyArea; }
			set { this.onlyArea = value; }
		}

		/// <summary>
		/// Gets or sets whether pages are drawn in black and white (two-colour images).
		/// </summary>
		public bool OriginalPageSize
		{
			get { return this.originalPageSize; }
			set { this.originalPageSize = value; }
		}

		/// <summary>
		/// Gets or sets which pages are printed: all, or only those with content.
		/// </summary>
		public PrintingPageType PrintingPage
		{
			get { return this.printingPage; }
			set { this.printingPage = value; }
		}

		/// <summary>
		/// Gets or sets the name under which the images of an SVG page are saved beside it; null
		/// keeps them inside the page.
		/// </summary>
		public string EmbededImageNameInSvg
		{
			get { return this.embededImageNameInSvg; }
			set { this.embededImageNameInSvg = value; }
		}

		/// <summary>
		/// Whether the sheet is laid out in printed pages; off, the used range makes one page.
		/// </summary>
		internal bool method_0()
		{
			return this.isPrint;
		}

		internal void SetPrint(bool value)
		{
			this.isPrint = value;
		}
	}
}
