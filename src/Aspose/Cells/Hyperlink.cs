namespace Aspose.Cells
{
	/// <summary>
	/// A hyperlink on a range of cells.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Hyperlink
	{
		private HyperlinkCollection hyperlinks;
		private CellArea area;
		private string address;
		private string textToDisplay;
		private string screenTip;
		private bool isFileLink;
		private bool isAbsolutePath;

		internal Hyperlink()
		{
			Runtime3.Bootstrap.Initialize();
		}

		internal Hyperlink(HyperlinkCollection hyperlinks, CellArea area)
		{
			Runtime3.Bootstrap.Initialize();
			this.hyperlinks = hyperlinks;
			this.area = area;
		}

		/// <summary>
		/// The cells that the link covers.
		/// </summary>
		public CellArea Area
		{
			get { return area; }
		}

		internal void cfu(CellArea value)
		{
			area = value;
		}

		public string Address
		{
			get { return address; }
			set { address = value; }
		}

		public string TextToDisplay
		{
			get { return textToDisplay; }
			set { textToDisplay = value; }
		}

		public string ScreenTip
		{
			get { return screenTip; }
			set { screenTip = value; }
		}

		/// <summary>
		/// Sets the text shown for the link (the address as given, a record's description, or the
		/// value of the linked cell).
		/// </summary>
		internal void b1dN3ndks(string text)
		{
			textToDisplay = text;
		}

		internal void dhkZb6Nbe(string text)
		{
			textToDisplay = text;
		}

		internal void SetAddress(string text)
		{
			textToDisplay = text;
		}

		/// <summary>
		/// Whether the address is a file or a place, not a web or mail address.
		/// </summary>
		internal void method_1(bool value)
		{
			isFileLink = value;
		}

		/// <summary>
		/// Whether the file address starts with a drive ("C:...").
		/// </summary>
		internal void method_0(bool value)
		{
			isAbsolutePath = value;
		}

		/// <summary>
		/// Takes everything, the area included, from another link.
		/// </summary>
		internal void CopyAll(Hyperlink source)
		{
			area = source.area;
			CopyTarget(source);
		}

		/// <summary>
		/// Takes the address, texts and kind of another link; the area stays.
		/// </summary>
		internal void CopyTarget(Hyperlink source)
		{
			address = source.address;
			textToDisplay = source.textToDisplay;
			screenTip = source.screenTip;
			isFileLink = source.isFileLink;
			isAbsolutePath = source.isAbsolutePath;
		}

		/// <summary>
		/// The kind of the link for an export: 2 a place in one of the sheets, 1 a file given by a
		/// relative path, 0 any other address.
		/// </summary>
		internal int cfv(WorksheetCollection worksheets)
		{
			string sheetName;
			CellArea target;
			if (HtmlWriterHelpers.HtmlWriterHelper.TryResolveLink(worksheets, this, out sheetName, out target))
			{
				return 2;
			}
			if (isFileLink && !isAbsolutePath && address != null && address.IndexOf("://") == -1)
			{
				return 1;
			}
			return 0;
		}
	}
}
