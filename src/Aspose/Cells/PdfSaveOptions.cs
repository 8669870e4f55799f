using System.Drawing.Imaging;

namespace Aspose.Cells
{
	/// <summary>
	/// Options for saving a workbook as PDF.
	/// </summary>
	public class PdfSaveOptions : SaveOptions
	{
		private ImageFormat chartImageType = ImageFormat.Png;

		private bool checkFontCompatibility;

		private bool onePagePerSheet;

		private PrintingPageType printingPageType = PrintingPageType.Default;

		private bool sortNamesByScript;

		private object encryptionDetails;

		private object securityOptions;

		public PdfSaveOptions()
		{
			this.m_SaveFormat = SaveFormat.Pdf;
		}

		/// <summary>
		/// Gets or sets the format charts are drawn in.
		/// </summary>
		public ImageFormat ChartImageType
		{
			get { return this.chartImageType; }
			set { this.chartImageType = value; }
		}

		/// <summary>
		/// Gets or sets whether each character is checked against the font it is drawn with, so
		/// that one the font lacks is drawn with another.
		/// </summary>
		public bool CheckFontCompatibility
		{
			get { return this.checkFontCompatibility; }
			set { this.checkFontCompatibility = value; }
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
		/// Gets or sets which pages are written: all, or only those with content.
		/// </summary>
		public PrintingPageType PrintingPageType
		{
			get { return this.printingPageType; }
			set { this.printingPageType = value; }
		}

		/// <summary>
		/// Gets or sets whether the document's names are sorted by the script they are written in.
		/// </summary>
		public bool SortNamesByScript
		{
			get { return this.sortNamesByScript; }
			set { this.sortNamesByScript = value; }
		}

		/// <summary>
		/// Gets or sets the encryption of the document; null for none.
		/// </summary>
		public object EncryptionDetails
		{
			get { return this.encryptionDetails; }
			set { this.encryptionDetails = value; }
		}

		/// <summary>
		/// Gets or sets what readers of an encrypted document may do; null for no restriction.
		/// </summary>
		public object SecurityOptions
		{
			get { return this.securityOptions; }
			set { this.securityOptions = value; }
		}
	}
}
