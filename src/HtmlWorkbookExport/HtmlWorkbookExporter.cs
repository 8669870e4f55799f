/*
 * Prepares an HTML export of a workbook and hands out the writers for its parts. The constructor
 * builds the shared collections, a text measurer and a font list, then picks the sheets to write
 * and the hyperlinks that qualify. OpenStyleWriter, OpenBodyWriter, OpenFooterWriter and
 * OpenSheetWriter either reuse a writer passed in, appending a header block through
 * WriteDocumentHeader, or open a new stream through StreamProvider and record it in StreamNames
 * and OpenStreams. CreateWriter instead targets OutputStream or a file path. The sheet list and
 * multi-sheet flag fixed at construction then steer BuildUniqueSheetName and ResolveBasePath.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace HtmlWorkbookExport
{
	internal class HtmlWorkbookExporter
	{
		/// <summary>
		/// An export of a workbook into the caller's stream: it measures text against the
		/// workbook's fonts, numbers the distinct fonts and gathers the sheets to write (all of
		/// them unless SheetName names one).
		/// </summary>
		internal HtmlWorkbookExporter(Aspose.Cells.Workbook workbook, Aspose.Cells.HtmlSaveOptions saveOptions, Stream outputStream)
		{
			this.Workbook = workbook;
			this.saveOptions = saveOptions;
			this.OutputStream = outputStream;
			// Every collection is created before CollectSheets runs below, because CollectSheets
			// fills Sheets and, through CollectHyperlinks, hyperlinks.
			this.Sheets = new ArrayList();
			this.Attachments = new ArrayList();
			this.StreamNames = new Hashtable();
			this.OpenStreams = new ArrayList();
			this.hyperlinks = new ArrayList();
			this.images = new Hashtable();
			this.renderContext = new ExcelExport.TextMeasure.TextMeasurer(workbook);
			this.layout = ExcelExport.FontIndex.UniqueFontList.FromWorkbook(workbook);
			this.defaultStyle = workbook.DefaultStyle;
			this.CollectSheets();
		}

		internal bool IsMultipleSheets()
		{
			return this.multipleSheets;
		}

		internal bool IsStreamOutput()
		{
			// A null OutputStream means output goes to a file built from OutputFolder, FileName
			// and FileExtension, as in CreateWriter.
			return this.OutputStream != null;
		}

		/// <summary>
		/// A writer over the caller's stream is left open: the caller owns the stream.
		/// </summary>
		internal bool KeepWriterOpen()
		{
			return this.IsStreamOutput();
		}

		/// <summary>
		/// Output to a stream has no page location of its own, so its links name the files by
		/// their base URL or base path.
		/// </summary>
		internal bool UseAbsoluteLinks()
		{
			return this.IsStreamOutput();
		}

		internal ArrayList OutputStreams
		{
			get { return this.OpenStreams; }
		}

		internal Aspose.Cells.HtmlSaveOptions GetSaveOptions()
		{
			return this.saveOptions;
		}

		internal ExcelExport.TextMeasure.TextMeasurer GetRenderContext()
		{
			return this.renderContext;
		}

		internal ExcelExport.FontIndex.UniqueFontList GetLayout()
		{
			return this.layout;
		}

		internal Hashtable GetImages()
		{
			return this.images;
		}

		internal void SetImages(Hashtable images)
		{
			this.images = images;
		}

		internal Aspose.Cells.Style GetDefaultStyle()
		{
			return this.defaultStyle;
		}

		private void CollectSheets()
		{
			// When this check fails, Sheets stays empty, multipleSheets keeps its default of
			// false, and no hyperlinks are collected.
			if (!Resources2.FeatureFlags.iew(23168))
			{
				return;
			}
			// A non-empty SheetName restricts the export to that one sheet, and a name with no
			// matching sheet throws a CellsException naming it.
			if (this.SheetName != null && this.SheetName.Length > 0)
			{
				Aspose.Cells.Worksheet worksheet = this.Workbook.Worksheets[this.SheetName];
				if (worksheet == null)
				{
					throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.SheetName, Resources2.FeatureFlags.IUuZohKNx(582472) + this.SheetName + Resources2.FeatureFlags.IUuZohKNx(582488));
				}
				this.Sheets.Add(worksheet);
			}
			else
			{
				// Two passes put visible sheets first and hidden ones after, each in workbook
				// order, and keep only worksheets and charts. For example, hidden A, visible B and
				// visible C are stored as B, C, A.
				for (int i = 0; i < this.Workbook.Worksheets.Count; i++)
				{
					Aspose.Cells.Worksheet worksheet2 = this.Workbook.Worksheets[i];
					if (worksheet2.IsVisible)
					{
						if (worksheet2.Type == Aspose.Cells.SheetType.Worksheet || worksheet2.Type == Aspose.Cells.SheetType.Chart)
						{
							this.Sheets.Add(worksheet2);
						}
					}
				}
				for (int j = 0; j < this.Workbook.Worksheets.Count; j++)
				{
					Aspose.Cells.Worksheet worksheet2 = this.Workbook.Worksheets[j];
					if (!worksheet2.IsVisible)
					{
						if (worksheet2.Type == Aspose.Cells.SheetType.Worksheet || worksheet2.Type == Aspose.Cells.SheetType.Chart)
						{
							this.Sheets.Add(worksheet2);
						}
					}
				}
			}
			// Zero or one collected sheet counts as single-sheet output.
			switch (this.Sheets.Count)
			{
			case 0:
			case 1:
				this.multipleSheets = false;
				break;
			default:
				this.multipleSheets = true;
				break;
			}
			this.CollectHyperlinks();
		}

		internal HtmlWriting.HtmlWriter OpenStyleWriter(HtmlWriting.HtmlWriter sbApplicationMap, string sheetName, string month, string theday, string path)
		{
			string text = null;
			string text2 = null;
			Stream stream = null;
			Encoding encoding = null;
			if (!Resources2.FeatureFlags.iew(23172))
			{
				if (sbApplicationMap != null)
				{
					WriteDocumentHeader(sbApplicationMap, sheetName, month, theday, path);
					return sbApplicationMap;
				}
				// For a new stream, text is passed by ref, so StreamProvider may change it.
				// StreamNames then maps the name as built (text2) to the name the provider leaves.
				// Hashtable.Add throws if the same built name is opened twice.
				text = this.RootDirectory + Resources2.FeatureFlags.IUuZohKNx(582522);
				text2 = text;
				stream = this.StreamProvider.GetStream(ref text, this.BasePath + Resources2.FeatureFlags.IUuZohKNx(582552));
				encoding = this.GetSaveOptions().Encoding;
			}
			// With no encoding in the save options, the writer falls back to UTF-8. The three
			// Open*Writer methods that follow use the same fallback.
			if (encoding == null)
			{
				encoding = Encoding.UTF8;
			}
			sbApplicationMap = new HtmlWriting.HtmlWriter(stream, encoding);
			this.StreamNames.Add(text2, text);
			this.OpenStreams.Add(stream);
			return sbApplicationMap;
		}

		internal HtmlWriting.HtmlWriter CreateWriter(HtmlWriting.HtmlWriter sbApplicationMap, string sheetName, string month, string theday, string path)
		{
			if (sbApplicationMap == null)
			{
				Encoding encoding = this.GetSaveOptions().Encoding;
				if (encoding == null)
				{
					encoding = Encoding.UTF8;
				}
				// A caller's stream takes priority over a file. The file path is a plain
				// concatenation, so OutputFolder must already end with a separator.
				if (this.OutputStream != null)
				{
					sbApplicationMap = new HtmlWriting.HtmlWriter(this.OutputStream, encoding);
				}
				else
				{
					sbApplicationMap = new HtmlWriting.HtmlWriter(this.OutputFolder + this.FileName + this.FileExtension, encoding);
				}
			}
			else
			{
				// A writer passed in is not reopened. It only gets a new header block.
				WriteDocumentHeader(sbApplicationMap, sheetName, month, theday, path);
			}
			return sbApplicationMap;
		}

		public static void WriteDocumentHeader(HtmlWriting.HtmlWriter sb, string sheetName, string month, string theday, string path)
		{
			// The header is framed by two blank lines on each side: the sheet name, then month,
			// theday and path, each after its own fixed prefix.
			sb.WriteNewLine();
			sb.WriteNewLine();
			sb.WriteIndented(sheetName);
			sb.WriteIndented(Resources2.FeatureFlags.IUuZohKNx(582580) + month);
			sb.WriteIndented(Resources2.FeatureFlags.IUuZohKNx(582620) + theday);
			sb.WriteIndented(Resources2.FeatureFlags.IUuZohKNx(582678) + path);
			sb.WriteNewLine();
			sb.WriteNewLine();
		}

		internal HtmlWriting.HtmlWriter OpenBodyWriter(HtmlWriting.HtmlWriter sbDefinedNames, string sheetName, string month, string theday, string path)
		{
			string text = null;
			string text2 = null;
			Stream stream = null;
			Encoding encoding = null;
			if (!Resources2.FeatureFlags.iew(23176))
			{
				if (sbDefinedNames != null)
				{
					WriteDocumentHeader(sbDefinedNames, sheetName, month, theday, path);
					return sbDefinedNames;
				}
				text = this.RootDirectory + Resources2.FeatureFlags.IUuZohKNx(582710);
				text2 = text;
				stream = this.StreamProvider.GetStream(ref text, this.BasePath + Resources2.FeatureFlags.IUuZohKNx(582744));
				encoding = this.GetSaveOptions().Encoding;
			}
			if (encoding == null)
			{
				encoding = Encoding.UTF8;
			}
			sbDefinedNames = new HtmlWriting.HtmlWriter(stream, encoding);
			this.StreamNames.Add(text2, text);
			this.OpenStreams.Add(stream);
			return sbDefinedNames;
		}

		internal HtmlWriting.HtmlWriter OpenFooterWriter(HtmlWriting.HtmlWriter sbTableStyles, string sheetName, string month, string theday, string path)
		{
			string text = null;
			string text2 = null;
			Stream stream = null;
			Encoding encoding = null;
			if (!Resources2.FeatureFlags.iew(23180))
			{
				if (sbTableStyles != null)
				{
					WriteDocumentHeader(sbTableStyles, sheetName, month, theday, path);
					return sbTableStyles;
				}
				text = this.RootDirectory + Resources2.FeatureFlags.IUuZohKNx(582776);
				text2 = text;
				stream = this.StreamProvider.GetStream(ref text, this.BasePath + Resources2.FeatureFlags.IUuZohKNx(582806));
				encoding = this.GetSaveOptions().Encoding;
			}
			if (encoding == null)
			{
				encoding = Encoding.UTF8;
			}
			sbTableStyles = new HtmlWriting.HtmlWriter(stream, encoding);
			this.StreamNames.Add(text2, text);
			this.OpenStreams.Add(stream);
			return sbTableStyles;
		}

		internal HtmlWriting.HtmlWriter OpenSheetWriter(string resName, HtmlWriting.HtmlWriter sbResource, string sheetName, string month, string theday, string path)
		{
			string text = null;
			string text2 = null;
			Stream stream = null;
			Encoding encoding = null;
			if (!Resources2.FeatureFlags.iew(23184))
			{
				// The month argument is kept in resourcePath before either branch. When a writer
				// is reused, its header receives month with resName appended.
				this.resourcePath = month;
				string path2 = this.BasePath + resName;
				if (sbResource != null)
				{
					WriteDocumentHeader(sbResource, sheetName, month + resName, theday, path);
					return sbResource;
				}
				// New sheet streams are named from RootDirectory and resName, and the provider is
				// given BasePath plus resName as the second argument.
				text = this.RootDirectory + Resources2.FeatureFlags.IUuZohKNx(582834) + resName;
				text2 = text;
				stream = this.StreamProvider.GetStream(ref text, path2);
				encoding = this.GetSaveOptions().Encoding;
			}
			if (encoding == null)
			{
				encoding = Encoding.UTF8;
			}
			sbResource = new HtmlWriting.HtmlWriter(stream, encoding);
			this.StreamNames.Add(text2, text);
			this.OpenStreams.Add(stream);
			return sbResource;
		}

		internal string BuildUniqueSheetName(string wn)
		{
			// A single-sheet or empty export needs no per-sheet name, so null comes back.
			if (this.Sheets.Count <= 1)
			{
				return null;
			}
			int i = 0;
			while (i < this.Sheets.Count)
			{
				Aspose.Cells.Worksheet worksheet = (Aspose.Cells.Worksheet)this.Sheets[i];
				if (worksheet.Name == wn)
				{
					// The position passed is 1-based. A match on the third collected sheet (i = 2)
					// passes 3, with 3 as the second argument. A name found on no collected sheet
					// also returns null.
					return Resources2.FeatureFlags.IUuZohKNx(582840) + HtmlWriterHelpers.HtmlWriterHelper.AMUZ69TPn(i + 1, 3) + Resources2.FeatureFlags.IUuZohKNx(582854);
				}
				i++;
			}
			return null;
		}

		internal ArrayList GetHyperlinks()
		{
			return this.hyperlinks;
		}

		private void CollectHyperlinks()
		{
			// Note that this check is inverted relative to CollectSheets: here a true result skips
			// hyperlink collection.
			if (Resources2.FeatureFlags.iew(23188))
			{
				return;
			}
			for (int i = 0; i < this.Sheets.Count; i++)
			{
				Aspose.Cells.Worksheet worksheet = (Aspose.Cells.Worksheet)this.Sheets[i];
				if (worksheet.Cells.ajs().Count > 0)
				{
					for (int j = 0; j < worksheet.Cells.ajs().Count; j++)
					{
						Aspose.Cells.Hyperlink hyperlink = worksheet.Cells.ajs()[j];
						try
						{
							// Only hyperlinks for which cfv returns 2 are kept. Any exception from
							// cfv is swallowed, so one failing link does not stop the scan of the
							// remaining links and sheets.
							if (hyperlink.cfv(this.Workbook.Worksheets) == 2)
							{
								this.hyperlinks.Add(hyperlink);
							}
						}
						catch
						{
						}
					}
				}
			}
		}

		internal string ResolveBasePath(string fileName)
		{
			// With no BasePath, links get no prefix at all.
			if (this.BasePath == null)
			{
				return "";
			}
			// Stream output with no file name prefers BaseUrl over BasePath. For example, BaseUrl
			// set gives BaseUrl, and BaseUrl null gives BasePath.
			if (this.IsStreamOutput() && fileName == null)
			{
				if (this.BaseUrl != null)
				{
					return this.BaseUrl;
				}
				return this.BasePath;
			}
			else
			{
				// Otherwise, a multi-sheet export gets an empty prefix, and a single sheet gets
				// RootDirectory followed by the platform's directory separator.
				if (this.IsMultipleSheets())
				{
					return "";
				}
				return this.RootDirectory + Path.DirectorySeparatorChar;
			}
		}

		internal Aspose.Cells.Workbook GetWorkbook()
		{
			return this.Workbook;
		}

		internal Aspose.Cells.Workbook Workbook;

		/// <summary>
		/// Read by CollectSheets, which runs inside the constructor.
		/// </summary>
		internal string SheetName;

		internal string FileName;

		internal string Caption;

		internal string FileExtension;

		internal string Description;

		internal Stream OutputStream;

		internal string BasePath;

		internal string RootDirectory;

		internal string OutputFolder;

		internal ArrayList Attachments;

		/// <summary>
		/// Holds the Worksheet objects chosen by CollectSheets, visible before hidden.
		/// BuildUniqueSheetName numbers sheets by their index in this list.
		/// </summary>
		internal ArrayList Sheets;

		private ExcelExport.TextMeasure.TextMeasurer renderContext;

		private ExcelExport.FontIndex.UniqueFontList layout;

		private Aspose.Cells.Style defaultStyle;

		private Hashtable images;

		/// <summary>
		/// True only when CollectSheets stored two or more sheets.
		/// </summary>
		private bool multipleSheets;

		internal string BaseUrl;

		private Aspose.Cells.HtmlSaveOptions saveOptions;

		internal Aspose.Cells.IStreamProvider StreamProvider;

		/// <summary>
		/// Maps each stream name as built to the name StreamProvider returned for it.
		/// </summary>
		internal Hashtable StreamNames;

		/// <summary>
		/// Every stream opened through StreamProvider by the Open*Writer methods, exposed through
		/// OutputStreams.
		/// </summary>
		internal ArrayList OpenStreams;

		/// <summary>
		/// Set from the month argument of OpenSheetWriter.
		/// </summary>
		private string resourcePath;

		/// <summary>
		/// Filled once by CollectHyperlinks with the links that passed the cfv test, and returned
		/// as the same list by GetHyperlinks.
		/// </summary>
		private ArrayList hyperlinks;
	}
}
