using System.Drawing.Imaging;
using System.Text;

namespace Aspose.Cells
{
	/// <summary>
	/// Options for saving a workbook as HTML.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class HtmlSaveOptions : SaveOptions
	{
		private Encoding encoding;
		private ImageFormat exportChartImageFormat = ImageFormat.Png;
		private bool exportImagesAsBase64;
		private IExportObjectListener exportObjectListener;
		private HtmlHiddenColDisplayType hiddenColDisplayType = HtmlHiddenColDisplayType.Hidden;
		private HtmlHiddenRowDisplayType hiddenRowDisplayType = HtmlHiddenRowDisplayType.Hidden;
		private bool parseHtmlTagInCell;

		public HtmlSaveOptions()
		{
			m_SaveFormat = SaveFormat.Html;
		}

		/// <summary>
		/// The encoding of the written files; null writes UTF-8.
		/// </summary>
		public Encoding Encoding
		{
			get { return encoding; }
			set { encoding = value; }
		}

		/// <summary>
		/// The image format of the charts and shapes that are written as pictures.
		/// </summary>
		public ImageFormat ExportChartImageFormat
		{
			get { return exportChartImageFormat; }
			set { exportChartImageFormat = value; }
		}

		/// <summary>
		/// Whether images are embedded in the page as base64 data instead of written as files.
		/// </summary>
		public bool ExportImagesAsBase64
		{
			get { return exportImagesAsBase64; }
			set { exportImagesAsBase64 = value; }
		}

		/// <summary>
		/// Asked for the path of each exported object; null lets the exporter name the files.
		/// </summary>
		public IExportObjectListener ExportObjectListener
		{
			get { return exportObjectListener; }
			set { exportObjectListener = value; }
		}

		public HtmlHiddenColDisplayType HiddenColDisplayType
		{
			get { return hiddenColDisplayType; }
			set { hiddenColDisplayType = value; }
		}

		public HtmlHiddenRowDisplayType HiddenRowDisplayType
		{
			get { return hiddenRowDisplayType; }
			set { hiddenRowDisplayType = value; }
		}

		/// <summary>
		/// Whether HTML tags in cell text are written as markup instead of escaped.
		/// </summary>
		public bool ParseHtmlTagInCell
		{
			get { return parseHtmlTagInCell; }
			set { parseHtmlTagInCell = value; }
		}
	}
}
