using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Aspose.Cells
{
	/// <summary>
	/// The page setup of a worksheet: paper, orientation, margins, headers and footers, print
	/// areas and what is printed.
	/// </summary>
	[ComVisible(true)]
	public class PageSetup
	{
		// Centimetres in an inch: the margins are kept in inches and read in either unit.
		private const double CmPerInch = 2.54;

		private Worksheet worksheet;
		private PaperSizeType paperSize = PaperSizeType.PaperLetter;
		private PageOrientationType orientation = PageOrientationType.Portrait;
		private PrintOrderType order = PrintOrderType.DownThenOver;
		private PrintCommentsType printComments = PrintCommentsType.PrintNoComments;
		private PrintErrorsType printErrors = PrintErrorsType.PrintErrorsDisplayed;
		private int zoom = 100;
		private int fitToPagesWide = 1;
		private int fitToPagesTall = 1;
		private bool isPercentScale = true;
		private int firstPageNumber = 1;
		private bool isAutoFirstPageNumber = true;
		private int printQuality = 600;
		private int verticalResolution = 600;
		private int copies = 1;
		private double leftMargin = 0.7;
		private double rightMargin = 0.7;
		private double topMargin = 0.75;
		private double bottomMargin = 0.75;
		private double headerMargin = 0.3;
		private double footerMargin = 0.3;
		private bool centerHorizontally;
		private bool centerVertically;
		private bool blackAndWhite;
		private bool printDraft;
		private bool printGridlines;
		private bool printHeadings;
		private string printArea;
		private string printTitleRows;
		private string printTitleColumns;
		private bool printAreaModified = true;
		private bool printTitlesModified = true;
		private bool setupLoaded;
		private byte headerFooterFlags;
		private string[] header = new string[3];
		private string[] footer = new string[3];
		private byte[] printerSettings;
		private byte[] legacyDrawing;

		// The pictures of the header and footer; null until the sheet has one.
		private Drawing.ShapeCollection headerFooterShapes;

		// The sections (left, centre, right) of the even page header and footer and of the first
		// page header and footer; null until the sheet has them.
		internal string[] evenHeader;
		internal string[] evenFooter;
		internal string[] firstPageHeader;
		internal string[] firstPageFooter;

		internal PageSetup(Worksheet worksheet)
		{
			this.worksheet = worksheet;
		}

		public PaperSizeType PaperSize
		{
			get { return paperSize; }
			set { paperSize = value; }
		}

		public PageOrientationType Orientation
		{
			get { return orientation; }
			set { orientation = value; }
		}

		public PrintOrderType Order
		{
			get { return order; }
			set { order = value; }
		}

		public PrintCommentsType PrintComments
		{
			get { return printComments; }
			set { printComments = value; }
		}

		public PrintErrorsType PrintErrors
		{
			get { return printErrors; }
			set { printErrors = value; }
		}

		/// <summary>
		/// The scale of the printed pages in percent.
		/// </summary>
		public int Zoom
		{
			get { return zoom; }
			set { zoom = value; }
		}

		public int FitToPagesWide
		{
			get { return fitToPagesWide; }
			set { fitToPagesWide = value; }
		}

		public int FitToPagesTall
		{
			get { return fitToPagesTall; }
			set { fitToPagesTall = value; }
		}

		/// <summary>
		/// True when the pages are scaled by Zoom, false when they are fitted to a number of pages.
		/// </summary>
		public bool IsPercentScale
		{
			get { return isPercentScale; }
			set { isPercentScale = value; }
		}

		public int FirstPageNumber
		{
			get { return firstPageNumber; }
			set { firstPageNumber = value; }
		}

		public bool IsAutoFirstPageNumber
		{
			get { return isAutoFirstPageNumber; }
			set { isAutoFirstPageNumber = value; }
		}

		/// <summary>
		/// The horizontal print resolution in dots per inch.
		/// </summary>
		public int PrintQuality
		{
			get { return printQuality; }
			set { printQuality = value; }
		}

		internal void method_16(int resolution)
		{
			printQuality = resolution;
		}

		internal void method_18(int resolution)
		{
			verticalResolution = resolution;
		}

		public bool BlackAndWhite
		{
			get { return blackAndWhite; }
			set { blackAndWhite = value; }
		}

		public bool PrintDraft
		{
			get { return printDraft; }
			set { printDraft = value; }
		}

		public bool PrintGridlines
		{
			get { return printGridlines; }
			set { printGridlines = value; }
		}

		public bool PrintHeadings
		{
			get { return printHeadings; }
			set { printHeadings = value; }
		}

		public bool CenterHorizontally
		{
			get { return centerHorizontally; }
			set { centerHorizontally = value; }
		}

		public bool CenterVertically
		{
			get { return centerVertically; }
			set { centerVertically = value; }
		}

		public double LeftMarginInch
		{
			get { return leftMargin; }
			set { leftMargin = value; }
		}

		public double RightMarginInch
		{
			get { return rightMargin; }
			set { rightMargin = value; }
		}

		public double TopMarginInch
		{
			get { return topMargin; }
			set { topMargin = value; }
		}

		public double BottomMarginInch
		{
			get { return bottomMargin; }
			set { bottomMargin = value; }
		}

		public double HeaderMarginInch
		{
			get { return headerMargin; }
			set { headerMargin = value; }
		}

		public double FooterMarginInch
		{
			get { return footerMargin; }
			set { footerMargin = value; }
		}

		/// <summary>
		/// The margins in centimetres.
		/// </summary>
		public double LeftMargin
		{
			get { return leftMargin * CmPerInch; }
			set { leftMargin = value / CmPerInch; }
		}

		public double RightMargin
		{
			get { return rightMargin * CmPerInch; }
			set { rightMargin = value / CmPerInch; }
		}

		public double TopMargin
		{
			get { return topMargin * CmPerInch; }
			set { topMargin = value / CmPerInch; }
		}

		public double BottomMargin
		{
			get { return bottomMargin * CmPerInch; }
			set { bottomMargin = value / CmPerInch; }
		}

		public double HeaderMargin
		{
			get { return headerMargin * CmPerInch; }
			set { headerMargin = value / CmPerInch; }
		}

		public double FooterMargin
		{
			get { return footerMargin * CmPerInch; }
			set { footerMargin = value / CmPerInch; }
		}

		// The header and footer margins in inches, as the sheet's margin records store them.
		internal double O2hNNXag66 => headerMargin;

		internal double Np6NZamCTo => footerMargin;

		public string PrintArea
		{
			get { return printArea; }
			set
			{
				printArea = value;
				printAreaModified = true;
			}
		}

		public string PrintTitleRows
		{
			get { return printTitleRows; }
			set
			{
				printTitleRows = value;
				printTitlesModified = true;
			}
		}

		public string PrintTitleColumns
		{
			get { return printTitleColumns; }
			set
			{
				printTitleColumns = value;
				printTitlesModified = true;
			}
		}

		// Whether the print area and the print titles were set since they were read from the
		// file's defined names.
		internal bool method_29()
		{
			return printAreaModified;
		}

		internal void method_30(bool value)
		{
			printAreaModified = value;
		}

		internal void SetPrintAreaModified(bool value)
		{
			method_30(value);
		}

		internal bool IsPrintAreaDirty()
		{
			return method_29();
		}

		internal void SetPrintAreaDirty(bool value)
		{
			method_30(value);
		}

		internal bool IsPrintTitlesDirty()
		{
			return printTitlesModified;
		}

		internal void SetPrintTitlesDirty(bool value)
		{
			method_3(value);
		}

		internal void method_3(bool value)
		{
			printTitlesModified = value;
		}

		internal void SetPrintTitlesModified(bool value)
		{
			method_3(value);
		}

		public bool IsHFDiffOddEven
		{
			get { return (headerFooterFlags & 1) != 0; }
			set { SetHeaderFooterFlag(1, value); }
		}

		public bool IsHFDiffFirst
		{
			get { return (headerFooterFlags & 2) != 0; }
			set { SetHeaderFooterFlag(2, value); }
		}

		public bool IsHFScaleWithDoc
		{
			get { return (headerFooterFlags & 4) != 0; }
			set { SetHeaderFooterFlag(4, value); }
		}

		public bool IsHFAlignMargins
		{
			get { return (headerFooterFlags & 8) != 0; }
			set { SetHeaderFooterFlag(8, value); }
		}

		private void SetHeaderFooterFlag(int bit, bool value)
		{
			if (value)
			{
				headerFooterFlags = (byte)(headerFooterFlags | bit);
			}
			else
			{
				headerFooterFlags = (byte)(headerFooterFlags & ~bit);
			}
		}

		/// <summary>
		/// Takes the flags of the header and footer record: different odd and even pages (1),
		/// different first page (2), scale with the document (4), align with the margins (8).
		/// </summary>
		internal void method_22(byte flags)
		{
			headerFooterFlags = flags;
		}

		/// <summary>
		/// The section (0 left, 1 centre, 2 right) of the header, led by its section code, or null
		/// when the section is empty.
		/// </summary>
		public string GetHeader(int section)
		{
			return GetSection(header, section);
		}

		public void SetHeader(int section, string headerScript)
		{
			header[section] = headerScript;
		}

		public string GetFooter(int section)
		{
			return GetSection(footer, section);
		}

		public void SetFooter(int section, string footerScript)
		{
			footer[section] = footerScript;
		}

		public string GetEvenHeader(int section)
		{
			return GetSection(evenHeader, section);
		}

		public void SetEvenHeader(int section, string headerScript)
		{
			if (evenHeader == null)
			{
				evenHeader = new string[3];
			}
			evenHeader[section] = headerScript;
		}

		public string GetEvenFooter(int section)
		{
			return GetSection(evenFooter, section);
		}

		public void SetEvenFooter(int section, string footerScript)
		{
			if (evenFooter == null)
			{
				evenFooter = new string[3];
			}
			evenFooter[section] = footerScript;
		}

		public string GetFirstPageHeader(int section)
		{
			return GetSection(firstPageHeader, section);
		}

		public void SetFirstPageHeader(int section, string headerScript)
		{
			if (firstPageHeader == null)
			{
				firstPageHeader = new string[3];
			}
			firstPageHeader[section] = headerScript;
		}

		public string GetFirstPageFooter(int section)
		{
			return GetSection(firstPageFooter, section);
		}

		public void SetFirstPageFooter(int section, string footerScript)
		{
			if (firstPageFooter == null)
			{
				firstPageFooter = new string[3];
			}
			firstPageFooter[section] = footerScript;
		}

		// A section is stored without its code; it is handed out behind the code (&L, &C or &R)
		// so that the three sections joined give the whole header again.
		private static string GetSection(string[] sections, int section)
		{
			if (sections == null || sections[section] == null)
			{
				return null;
			}
			return "&" + "LCR"[section] + sections[section];
		}

		/// <summary>
		/// Splits a header or footer into its left, centre and right sections. Text before the
		/// first section code belongs to the centre; codes other than L, C and R stay in the text,
		/// and a section with no text is left null.
		/// </summary>
		internal static void yOPDtlRah(string text, string[] sections)
		{
			int section = 1;
			int start = 0;
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] != '&' || i + 1 >= text.Length)
				{
					continue;
				}
				int next;
				switch (text[i + 1])
				{
					case 'L':
					case 'l':
						next = 0;
						break;
					case 'C':
					case 'c':
						next = 1;
						break;
					case 'R':
					case 'r':
						next = 2;
						break;
					case '&':
						i++;
						continue;
					default:
						continue;
				}
				if (i - start > 0)
				{
					sections[section] = text.Substring(start, i - start);
				}
				section = next;
				start = i + 2;
			}
			if (start < text.Length)
			{
				sections[section] = text.Substring(start);
			}
		}

		/// <summary>
		/// Takes the header record of an .xls sheet: its text, split into sections.
		/// </summary>
		internal void SetHeaderData(byte[] data)
		{
			string text = ReadRecordString(data);
			if (text != null)
			{
				yOPDtlRah(text, header);
			}
		}

		internal void SetFooterData(byte[] data)
		{
			string text = ReadRecordString(data);
			if (text != null)
			{
				yOPDtlRah(text, footer);
			}
		}

		// A record string: its character count, a byte that says whether the characters take two
		// bytes each, then the characters.
		private static string ReadRecordString(byte[] data)
		{
			if (data.Length < 3)
			{
				return null;
			}
			int count = BitConverter.ToUInt16(data, 0);
			if ((data[2] & 1) != 0)
			{
				return Encoding.Unicode.GetString(data, 3, Math.Min(count * 2, data.Length - 3));
			}
			return Encoding.GetEncoding(1252).GetString(data, 3, Math.Min(count, data.Length - 3));
		}

		/// <summary>
		/// The sheet's extra header and footer data (even and first pages and their flags) to be
		/// written in its own record, or null when the sheet has none.
		/// </summary>
		internal PageSetup method_4()
		{
			if (headerFooterFlags == 0 && evenHeader == null && evenFooter == null && firstPageHeader == null && firstPageFooter == null)
			{
				return null;
			}
			return this;
		}

		internal bool IsSetupLoaded()
		{
			return setupLoaded;
		}

		internal void SetSetupLoaded(bool value)
		{
			setupLoaded = value;
		}

		/// <summary>
		/// Takes the page setup record of an .xls sheet: paper size, scale, first page number, fit
		/// to pages, options, resolutions, header and footer margins and copies.
		/// </summary>
		internal void LoadSetupRecord(byte[] data)
		{
			int options = BitConverter.ToUInt16(data, 10);
			// Without the "no printer data" option the paper, scale, resolutions, orientation and
			// copies are valid.
			if ((options & 4) == 0)
			{
				paperSize = (PaperSizeType)BitConverter.ToUInt16(data, 0);
				zoom = BitConverter.ToUInt16(data, 2);
				printQuality = BitConverter.ToUInt16(data, 12);
				verticalResolution = BitConverter.ToUInt16(data, 14);
				copies = BitConverter.ToUInt16(data, 32);
				if ((options & 64) == 0)
				{
					orientation = (options & 2) != 0 ? PageOrientationType.Portrait : PageOrientationType.Landscape;
				}
			}
			fitToPagesWide = BitConverter.ToUInt16(data, 6);
			fitToPagesTall = BitConverter.ToUInt16(data, 8);
			order = (options & 1) != 0 ? PrintOrderType.OverThenDown : PrintOrderType.DownThenOver;
			blackAndWhite = (options & 8) != 0;
			printDraft = (options & 16) != 0;
			if ((options & 32) == 0)
			{
				printComments = PrintCommentsType.PrintNoComments;
			}
			else
			{
				printComments = (options & 512) != 0 ? PrintCommentsType.PrintSheetEnd : PrintCommentsType.PrintInPlace;
			}
			if ((options & 128) != 0)
			{
				firstPageNumber = BitConverter.ToInt16(data, 4);
				isAutoFirstPageNumber = false;
			}
			printErrors = (PrintErrorsType)((options >> 10) & 3);
			headerMargin = BitConverter.ToDouble(data, 16);
			footerMargin = BitConverter.ToDouble(data, 24);
		}

		/// <summary>
		/// The page setup record of an .xls sheet, built from these settings in the layout that
		/// LoadSetupRecord reads.
		/// </summary>
		internal byte[] BuildSetupRecord()
		{
			byte[] data = new byte[34];
			int options = 0;
			if (order == PrintOrderType.OverThenDown)
			{
				options |= 1;
			}
			if (orientation == PageOrientationType.Portrait)
			{
				options |= 2;
			}
			if (blackAndWhite)
			{
				options |= 8;
			}
			if (printDraft)
			{
				options |= 16;
			}
			if (printComments != PrintCommentsType.PrintNoComments)
			{
				options |= 32;
				if (printComments == PrintCommentsType.PrintSheetEnd)
				{
					options |= 512;
				}
			}
			if (!isAutoFirstPageNumber)
			{
				options |= 128;
			}
			options |= ((int)printErrors & 3) << 10;
			Array.Copy(BitConverter.GetBytes((ushort)paperSize), 0, data, 0, 2);
			Array.Copy(BitConverter.GetBytes((ushort)zoom), 0, data, 2, 2);
			Array.Copy(BitConverter.GetBytes((short)firstPageNumber), 0, data, 4, 2);
			Array.Copy(BitConverter.GetBytes((ushort)fitToPagesWide), 0, data, 6, 2);
			Array.Copy(BitConverter.GetBytes((ushort)fitToPagesTall), 0, data, 8, 2);
			Array.Copy(BitConverter.GetBytes((ushort)options), 0, data, 10, 2);
			Array.Copy(BitConverter.GetBytes((ushort)printQuality), 0, data, 12, 2);
			Array.Copy(BitConverter.GetBytes((ushort)verticalResolution), 0, data, 14, 2);
			Array.Copy(BitConverter.GetBytes(headerMargin), 0, data, 16, 8);
			Array.Copy(BitConverter.GetBytes(footerMargin), 0, data, 24, 8);
			Array.Copy(BitConverter.GetBytes((ushort)copies), 0, data, 32, 2);
			return data;
		}

		/// <summary>
		/// The printer's own settings block, kept as read so that it is written back unchanged.
		/// </summary>
		internal void SetPrinterSettings(byte[] data)
		{
			printerSettings = data;
		}

		internal byte[] GetPrinterSettings()
		{
			return printerSettings;
		}

		/// <summary>
		/// The drawing part of the header and footer pictures, kept as read.
		/// </summary>
		internal void SetLegacyDrawing(byte[] data)
		{
			legacyDrawing = data;
		}

		/// <summary>
		/// The pictures of the header and footer, or null when there are none.
		/// </summary>
		internal Drawing.ShapeCollection GetHeaderFooterPictures()
		{
			return headerFooterShapes;
		}

		/// <summary>
		/// Adds a picture of the header or footer: the picture takes the image and is named by
		/// the section it stands in (its placement, such as the left section of the header).
		/// </summary>
		internal Drawing.Picture AddHeaderFooterPicture(string placement, byte[] data)
		{
			if (headerFooterShapes == null)
			{
				WorksheetCollection worksheets = worksheet.GetWorksheets();
				headerFooterShapes = new Drawing.ShapeCollection(worksheets, worksheet, new global::Biff.BinaryDrawingGroup(worksheets, default(BiffVersion.FileVersion)), this, -1);
			}
			Drawing.Picture picture = (Drawing.Picture)headerFooterShapes.Y4e96QFSu(Drawing.MsoDrawingType.Picture, Drawing.PlacementType.MoveAndSize, 0, 0, 0, 0, 0, 0, 0, 0, data);
			picture.Name = placement;
			return picture;
		}
	}
}
