/*
 * Writes the top-level HTML page of a workbook export, taking its workbook, exported sheet list,
 * file names and options from an HtmlWorkbookExporter. The constructor settles which exported
 * sheet is active and builds a WorksheetHtmlWriter for it; SaveAsHtml then writes the head
 * sections in a fixed order and ends with either a frameset or the active sheet's body. With
 * several exported sheets the page links to the other files by keys that share one numbering
 * scheme across methods; with one sheet everything goes inline. Most fixed text comes from
 * Resources2.FeatureFlags.GetString by id, and IsEnabled checks switch whole sections on or off.
 */
using System;
using System.Globalization;
using Aspose.Cells;
using Aspose.Cells.Properties;
using App.CellFormatting;
using ExcelExport.Styles;
using HtmlWorkbookExport;
using HtmlWriting;
using WorksheetHtmlWriting;

namespace HtmlWorkbookPages
{
	internal class HtmlWorkbookWriter
	{
		private Workbook workbook;
		/// <summary>
		/// Position of the active sheet within exporter.Sheets, not within workbook.Worksheets.
		/// WriteWindowSettings and the frame script write it zero-based, while WriteFrameset adds 1
		/// to it for file keys.
		/// </summary>
		private int activeSheetIndex;
		/// <summary>
		/// Number of exported sheets, read once in the constructor. It is the loop bound of the
		/// first loop in WriteFrameScript, and it is also the count that script writes out.
		/// </summary>
		private int sheetCount;
		/// <summary>
		/// Left null on the simple path, like sheetWriter, so only code reached when simpleOutput
		/// is false may use either.
		/// </summary>
		private Worksheet worksheet;
		private WorksheetHtmlWriter sheetWriter;
		private bool simpleOutput;
		private HtmlWorkbookExporter exporter;

		/// <summary>
		/// A writer of the exporter's sheets. The active sheet is the one written on a single
		/// page (the first exported one when the active sheet is not exported); with no sheet to
		/// export only the simple page is written.
		/// </summary>
		internal HtmlWorkbookWriter(HtmlWorkbookExporter exporter, string linkPrefix)
		{
			this.exporter = exporter;
			this.workbook = exporter.Workbook;
			this.sheetCount = exporter.Sheets.Count;
			this.simpleOutput = this.sheetCount == 0;
			if (this.simpleOutput)
				return;
			// The active sheet is read from the whole workbook and then looked up in the exported
			// list. Math.Max lifts a negative IndexOf result to 0, so an active sheet that was not
			// exported falls back to the first exported sheet.
			Worksheet active = this.workbook.Worksheets[this.workbook.Worksheets.ActiveSheetIndex];
			this.activeSheetIndex = Math.Max(0, exporter.Sheets.IndexOf(active));
			this.worksheet = (Worksheet)exporter.Sheets[this.activeSheetIndex];
			// The sheet writer is tied to this index, so the page setup, sheet view, conditional
			// formats and body written later all describe this one sheet.
			this.sheetWriter = new WorksheetHtmlWriter(exporter, this.activeSheetIndex, linkPrefix);
		}

		/// <summary>
		/// 保存为 HTML 格式文件
		/// </summary>
		internal void SaveAsHtml(HtmlWriter wsl, string filename, string folder, string encoding, string fi, HtmlSaveOptions opts)
		{
			// When IsEnabled(23224) is true, the method returns before any writer is created, so
			// no output is produced and nothing needs closing.
			if (Resources2.FeatureFlags.IsEnabled(23224))
				return;
			
			// The caller's writer is handed to CreateWriter, and the finally block keys its close
			// on whether that argument was null.
			HtmlWriter wsl1 = exporter.CreateWriter(wsl, filename, folder, encoding, fi);
			try
			{
				// The simple page only flushes the writer; this early return still runs the
				// finally block, which closes the writer when it was created here.
				if (simpleOutput)
				{
					this.WriteSimplePage(wsl1);
					
					return;
				}

				// Everything up to the closing tag and flush goes into one document in this order:
				// header, meta tags, file links, description, properties, script or styles,
				// workbook XML, a break, and then the frameset or body.
				wsl1.WriteDocumentHeader(true, false);
				wsl1.WriteNewLine();

				wsl1.WriteCloseTag();
				wsl1.WriteMetaTags(this.exporter.IsMultipleSheets());

				this.WriteFileLinks(wsl1);
				this.WriteDescription(wsl1);
				this.WriteDocumentProperties(wsl1);

				// A single-sheet page needs the style sheet because the sheet body is written into
				// this same writer below. A multi-sheet page gets the frame script instead, and
				// its sheets are reached through the frameset.
				if(exporter.IsMultipleSheets())
					WriteFrameScript(wsl1);
				else
					this.WriteStyles(wsl1);

				this.WriteWorkbookXml(wsl1);
				wsl1.WriteBreak();
				
				if(exporter.IsMultipleSheets())
					WriteFrameset(wsl1);

				else
					this.sheetWriter.WriteSheetBody(wsl1, filename, folder, encoding, fi, opts);

				wsl1.WriteOpenTag();
				wsl1.WriteNewLine();
				wsl1.FlushWriter();
			}
			finally
			{
				// When KeepWriterOpen is true, nothing is closed. Otherwise only a writer made
				// here, with wsl null, is closed, and a writer the caller passed in is left for
				// the caller.
				if (!exporter.KeepWriterOpen())
				{
					if (wsl1 != null)
					{
						if (wsl == null)
							wsl1.CloseWriter();
					}
				}
			}
		}
		
		/// <summary>
		/// Mirrors the full page's header, meta tags (with false for the multiple-sheets argument),
		/// description and properties. It skips file links, styles and workbook XML, and then
		/// writes three fixed lines in place of a body.
		/// </summary>
		private void WriteSimplePage(HtmlWriter wsl)
		{
			wsl.WriteDocumentHeader(true, false);
			wsl.WriteNewLine();

			wsl.WriteCloseTag();
			wsl.WriteMetaTags(false);

			this.WriteDescription(wsl);
			this.WriteDocumentProperties(wsl);
			wsl.WriteBreak();

			wsl.WriteIndented(Resources2.FeatureFlags.GetString(601396));
			wsl.WriteIndented(Resources2.FeatureFlags.GetString(601458));
			wsl.WriteIndented(Resources2.FeatureFlags.GetString(601504));

			wsl.WriteOpenTag();
			wsl.WriteNewLine();
			wsl.FlushWriter();
		}
		
		private void WriteDescription(HtmlWriter wsl)
		{
			// Null and empty descriptions both write nothing. When there is a description, it sits
			// between two fixed strings and is inserted without encoding.
			if (this.exporter.Description != null && this.exporter.Description.Length > 0)
			{
				string str = Resources2.FeatureFlags.GetString(601522) + this.exporter.Description + Resources2.FeatureFlags.GetString(601540);
				wsl.WriteIndented(str);
				
				return;
			}
		}
		
		/// <summary>
		/// Writes the opening lines first, then the active sheet's page setup, and then the cell
		/// styles from a SheetStyleWriter built over the whole exporter. The two closing lines end
		/// the block, so the page setup always comes before the style rules.
		/// </summary>
		private void WriteStyles(HtmlWriter wsl)
		{
			wsl.WriteIndented(Resources2.FeatureFlags.GetString(601560));

			wsl.WriteIndented(Resources2.FeatureFlags.GetString(601578));
			wsl.WriteIndented(Resources2.FeatureFlags.GetString(601600));
			wsl.WriteIndented(Resources2.FeatureFlags.GetString(601682));
			
			sheetWriter.WritePageSetup(wsl);
			wsl.WriteNewLine();

			SheetStyleWriter sheetStyleWriter = new SheetStyleWriter(exporter);
			sheetStyleWriter.WriteStyleSheet(wsl);
			
			wsl.WriteIndented(Resources2.FeatureFlags.GetString(601766));
			wsl.WriteIndented(Resources2.FeatureFlags.GetString(601776));
		}
		
		private void WriteFileLinks(HtmlWriter wsl)
		{
			// Runs only when IsEnabled(23228) is true. The first link prefers a name registered in
			// exporter.StreamNames under the RootDirectory-based key and falls back to text built
			// from RootDirectory; the other two links are always built from RootDirectory.
			if (Resources2.FeatureFlags.IsEnabled(23228))
			{
				string sv = (string)exporter.StreamNames[this.exporter.RootDirectory + Resources2.FeatureFlags.GetString(601796)];
				if (sv != null)
					wsl.WriteIndented(Resources2.FeatureFlags.GetString(601826) + sv + Resources2.FeatureFlags.GetString(601882));
				else
					wsl.WriteIndented(Resources2.FeatureFlags.GetString(601890) + this.exporter.RootDirectory + Resources2.FeatureFlags.GetString(601946));

				wsl.WriteIndented(Resources2.FeatureFlags.GetString(601980) + this.exporter.RootDirectory + Resources2.FeatureFlags.GetString(602046));
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(602080) + this.exporter.RootDirectory + Resources2.FeatureFlags.GetString(602148));
			}
		}
		
		private void WriteDocumentProperties(HtmlWriter wsl)
		{
			// When IsEnabled(23232) is true, no properties are written. Otherwise the opening two
			// lines, each built-in property that has a value, and the closing two lines are
			// written in that order.
			if (Resources2.FeatureFlags.IsEnabled(23232))
				return;
			
			wsl.WriteIndented(Resources2.FeatureFlags.GetString(602180));
			wsl.WriteIndented(Resources2.FeatureFlags.GetString(602232));
			
			BuiltInDocumentPropertyCollection builtInDocumentPropertys = this.exporter.Workbook.Worksheets.BuiltInDocumentProperties;

			// Each string property is written only when non-empty and goes through
			// HtmlWriterHelper.Encode first. Numbers go through EnumConverters and dates through
			// invariant-culture formats, so the output does not change with the thread's culture.
			string str = builtInDocumentPropertys.Title;
			if (str.Length > 0)
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(602282) + HtmlWriterHelpers.HtmlWriterHelper.Encode(str) + Resources2.FeatureFlags.GetString(602308));

			str = builtInDocumentPropertys.Subject;
			if (str.Length > 0)
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(602332) + HtmlWriterHelpers.HtmlWriterHelper.Encode(str) + Resources2.FeatureFlags.GetString(602362));

			str = builtInDocumentPropertys.Author;
			if (str.Length > 0)
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(602390) + HtmlWriterHelpers.HtmlWriterHelper.Encode(str) + Resources2.FeatureFlags.GetString(602418));

			str = builtInDocumentPropertys.Keywords;
			if (str.Length > 0)
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(602444) + HtmlWriterHelpers.HtmlWriterHelper.Encode(str) + Resources2.FeatureFlags.GetString(602476));

			int i = builtInDocumentPropertys.RevisionNumber;
			// Integer properties are written only when positive. A RevisionNumber of 0 writes
			// nothing, while 3 writes one line with the text from FormatInt(3) between its two
			// fixed strings.
			if (i > 0)
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(602506) + EnumConverters.FormatInt(i) + Resources2.FeatureFlags.GetString(602538));

			double d = builtInDocumentPropertys.TotalEditingTime;
			if (d > 0)
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(602568) + EnumConverters.FormatDouble(d) + Resources2.FeatureFlags.GetString(602602));

			DateTime dt = builtInDocumentPropertys.LastPrinted;
			// DateTime.MinValue counts as unset, so only a later value writes a line. Each of the
			// three dates has its own format string, fetched by id.
			if (dt > DateTime.MinValue)
			{
				str = dt.ToString(Resources2.FeatureFlags.GetString(602634), CultureInfo.InvariantCulture);
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(602682) + str + Resources2.FeatureFlags.GetString(602720));
			}

			dt = builtInDocumentPropertys.CreatedTime;
			if (dt > DateTime.MinValue)
			{
				str = dt.ToString(Resources2.FeatureFlags.GetString(602756), CultureInfo.InvariantCulture);
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(602804) + str + Resources2.FeatureFlags.GetString(602834));
			}

			dt = builtInDocumentPropertys.LastSavedTime;
			if (dt > DateTime.MinValue)
			{
				str = dt.ToString(Resources2.FeatureFlags.GetString(602862), CultureInfo.InvariantCulture);
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(602910) + str + Resources2.FeatureFlags.GetString(602944));
			}

			i = builtInDocumentPropertys.Pages;
			if (i > 0)
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(602976) + EnumConverters.FormatInt(i) + Resources2.FeatureFlags.GetString(603002));

			i = builtInDocumentPropertys.Words;
			if (i > 0)
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(603026) + EnumConverters.FormatInt(i) + Resources2.FeatureFlags.GetString(603052));

			i = builtInDocumentPropertys.Characters;
			if (i > 0)
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(603076) + EnumConverters.FormatInt(i) + Resources2.FeatureFlags.GetString(603112));

			str = builtInDocumentPropertys.Category;
			if (str.Length > 0)
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(603146) + HtmlWriterHelpers.HtmlWriterHelper.Encode(str) + Resources2.FeatureFlags.GetString(603178));

			str = builtInDocumentPropertys.Manager;
			if (str.Length > 0)
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(603208) + HtmlWriterHelpers.HtmlWriterHelper.Encode(str) + Resources2.FeatureFlags.GetString(603238));

			str = builtInDocumentPropertys.Company;
			if (str.Length > 0)
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(603266) + HtmlWriterHelpers.HtmlWriterHelper.Encode(str) + Resources2.FeatureFlags.GetString(603296));

			i = builtInDocumentPropertys.Bytes;
			if (i > 0)
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(603324) + EnumConverters.FormatInt(i) + Resources2.FeatureFlags.GetString(603350));

			i = builtInDocumentPropertys.Lines;
			if (i > 0)
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(603374) + EnumConverters.FormatInt(i) + Resources2.FeatureFlags.GetString(603400));

			i = builtInDocumentPropertys.Paragraphs;
			if (i > 0)
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(603424) + EnumConverters.FormatInt(i) + Resources2.FeatureFlags.GetString(603460));

			i = builtInDocumentPropertys.CharactersWithSpaces;
			if (i > 0)
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(603494) + EnumConverters.FormatInt(i) + Resources2.FeatureFlags.GetString(603550));

			wsl.WriteIndented(Resources2.FeatureFlags.GetString(603604));
			wsl.WriteIndented(Resources2.FeatureFlags.GetString(603654));
		}
		
		private void WriteFrameScript(HtmlWriter wsl)
		{
			// When IsEnabled(23236) is true, no script is written. In the first loop each exported
			// sheet gets a line keyed by its number from 1 to sheetCount. That is the same
			// numbering WriteSheetEntry (i + 1) and WriteFrameset (activeSheetIndex + 1) use, so
			// all three look up the same StreamNames key for a sheet.
			if (Resources2.FeatureFlags.IsEnabled(23236))
				return;
			
			wsl.WriteIndented(Resources2.FeatureFlags.GetString(603694));
			
			for (int i = 1; i <= this.sheetCount; ++i)
			{
				string sv = (string)this.exporter.StreamNames[this.exporter.RootDirectory + Resources2.FeatureFlags.GetString(603746) + HtmlWriterHelpers.HtmlWriterHelper.FormatIndex(i, 3) + Resources2.FeatureFlags.GetString(603762)];

				// A registered stream name is used when present. Otherwise the path is rebuilt
				// from RootDirectory and the formatted number, in the same pattern as the key.
				if (sv != null)
					wsl.WriteIndented(Resources2.FeatureFlags.GetString(603774) + sv + Resources2.FeatureFlags.GetString(603826));
				else
					wsl.WriteIndented(Resources2.FeatureFlags.GetString(603834) + this.exporter.RootDirectory + Resources2.FeatureFlags.GetString(603886) + HtmlWriterHelpers.HtmlWriterHelper.FormatIndex(i, 3) + Resources2.FeatureFlags.GetString(603902));
			}

			wsl.WriteNewLine();
			wsl.WriteIndented(Resources2.FeatureFlags.GetString(603918));
			wsl.WriteNewLine();

			wsl.WriteIndented(Resources2.FeatureFlags.GetString(603958));
			wsl.WriteIndented(Resources2.FeatureFlags.GetString(604022));
			// The count written here is sheetCount, which includes hidden sheets even though the
			// tab loop below leaves them out.
			wsl.WriteIndented(Resources2.FeatureFlags.GetString(604034) + EnumConverters.FormatInt(this.sheetCount) + Resources2.FeatureFlags.GetString(604064));
			wsl.WriteNewLine();

			wsl.WriteIndented(Resources2.FeatureFlags.GetString(604070));
			// Hidden sheets are skipped, so they get no tab entry; tab indexes here are zero-based.
			for (int i = 0; i < this.exporter.Sheets.Count; i++)
			{
				Worksheet ws = (Worksheet)this.exporter.Sheets[i];
				if (!ws.IsVisible)
					continue;

				wsl.WriteIndented(Resources2.FeatureFlags.GetString(604140) + EnumConverters.FormatInt(i) + Resources2.FeatureFlags.GetString(604164) + HtmlWriterHelpers.HtmlWriterHelper.EscapeScript(ws.Name) + Resources2.FeatureFlags.GetString(604174));
			}
			
			wsl.WriteNewLine();
			wsl.WriteNewLine();
			wsl.WriteNewLine();
			// The script writer gets the zero-based active position, the same numbering the tab
			// lines use.
			ScriptWriting.ScriptWriter.Write(wsl, this.activeSheetIndex);

			wsl.WriteIndented(Resources2.FeatureFlags.GetString(604182));
			wsl.WriteIndented(Resources2.FeatureFlags.GetString(604204));
		}
		
		private void WriteWorkbookXml(HtmlWriter wsl)
		{
			// Runs only when IsEnabled(23240) is true. For several sheets it writes one entry per
			// exported sheet, numbered from 1. For one sheet it writes a single inline entry for
			// the active sheet, with its view and conditional formats taken from sheetWriter.
			if (Resources2.FeatureFlags.IsEnabled(23240))
			{
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(604228));
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(604280));
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(604320));
							
				if (this.exporter.IsMultipleSheets())
				{
					for(int i = 0; i < this.exporter.Sheets.Count; i++)
					{
						Worksheet ws = (Worksheet)this.exporter.Sheets[i];
						this.WriteSheetEntry(wsl, ws, i + 1);
					}
				}
				else
				{
					wsl.WriteIndented(Resources2.FeatureFlags.GetString(604366));
					wsl.WriteIndented(Resources2.FeatureFlags.GetString(604412) + this.EscapeText(this.worksheet.Name) + Resources2.FeatureFlags.GetString(604440));
													
					this.sheetWriter.WriteSheetView(wsl);
					this.sheetWriter.WriteConditionalFormats(wsl);

					wsl.WriteIndented(Resources2.FeatureFlags.GetString(604462));
				}

				wsl.WriteIndented(Resources2.FeatureFlags.GetString(604510));

				// Only the multi-sheet page links this extra file, looking its key up in
				// StreamNames first and building it from RootDirectory when absent.
				if (this.exporter.IsMultipleSheets())
				{
					string sv = (string)this.exporter.StreamNames[this.exporter.RootDirectory + Resources2.FeatureFlags.GetString(604558)];
					if (sv != null)
						wsl.WriteIndented(Resources2.FeatureFlags.GetString(604592) + sv + Resources2.FeatureFlags.GetString(604640));
					else
						wsl.WriteIndented(Resources2.FeatureFlags.GetString(604650) + this.exporter.RootDirectory + Resources2.FeatureFlags.GetString(604698));
				}
				
				// Window settings come before the defined names, and both come after the sheet
				// entries and before the closing line.
				WriteWindowSettings(wsl);
								
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(604738));
				WriteDefinedNames(wsl);

				wsl.WriteIndented(Resources2.FeatureFlags.GetString(604780));
			}
		}
		
		private void WriteSheetEntry(HtmlWriter wsl, Worksheet ws, int i)
		{
			// When IsEnabled(23244) is true, the entry is skipped entirely. Here i is one-based,
			// so the first exported sheet, passed as 1, builds the same key the frame script
			// builds for its first sheet.
			if (Resources2.FeatureFlags.IsEnabled(23244))
				return;
			
			wsl.WriteIndented(Resources2.FeatureFlags.GetString(604820));
			wsl.WriteIndented(Resources2.FeatureFlags.GetString(604866) + this.EscapeText(ws.Name) + Resources2.FeatureFlags.GetString(604894));
			
			string sv = (string)this.exporter.StreamNames[this.exporter.RootDirectory + Resources2.FeatureFlags.GetString(604916) + HtmlWriterHelpers.HtmlWriterHelper.FormatIndex(i, 3) + Resources2.FeatureFlags.GetString(604932)];

			if (sv != null)
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(604944) + sv + Resources2.FeatureFlags.GetString(605006));
			else
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(605016) + this.exporter.RootDirectory + Resources2.FeatureFlags.GetString(605078) + HtmlWriterHelpers.HtmlWriterHelper.FormatIndex(i, 3) + Resources2.FeatureFlags.GetString(605094));

			wsl.WriteIndented(Resources2.FeatureFlags.GetString(605112));
		}
		
		private void WriteWindowSettings(HtmlWriter wsl)
		{
			// Runs only when IsEnabled(23248) is true. The window geometry and tab bar width come
			// from the workbook settings, and the active index is the zero-based position among
			// exported sheets.
			if (Resources2.FeatureFlags.IsEnabled(23248))
			{
				WorksheetCollection ws = this.exporter.Workbook.Worksheets;

				wsl.WriteIndented(Resources2.FeatureFlags.GetString(605160) + EnumConverters.FormatInt(ws.GetWorkbook().Settings.GetWindowHeight()) + Resources2.FeatureFlags.GetString(605200));
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(605238) + EnumConverters.FormatInt(ws.GetWorkbook().Settings.GetWindowWidth()) + Resources2.FeatureFlags.GetString(605276));
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(605312) + EnumConverters.FormatInt(ws.GetWorkbook().Settings.GetWindowLeft()) + Resources2.FeatureFlags.GetString(605348));
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(605382) + EnumConverters.FormatInt(ws.GetWorkbook().Settings.GetWindowTop()) + Resources2.FeatureFlags.GetString(605418));
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(605452));
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(605492) + EnumConverters.FormatInt(ws.GetWorkbook().Settings.SheetTabBarWidth) + Resources2.FeatureFlags.GetString(605524));
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(605554) + EnumConverters.FormatInt(this.activeSheetIndex) + Resources2.FeatureFlags.GetString(605592));

				// Scroll bar and tab lines are written only when the setting is off, so a workbook
				// with both scroll bars and tabs shown adds none of these three lines.
				if (!ws.GetWorkbook().Settings.IsHScrollBarVisible)
					wsl.WriteIndented(Resources2.FeatureFlags.GetString(605628));

				if (!ws.GetWorkbook().Settings.IsVScrollBarVisible)
					wsl.WriteIndented(Resources2.FeatureFlags.GetString(605692));
				if (!ws.GetWorkbook().Settings.ShowTabs)
					wsl.WriteIndented(Resources2.FeatureFlags.GetString(605752));
			}
		}
		
		private void WriteFrameset(HtmlWriter wsl)
		{
			// Runs only when IsEnabled(23252) is true. The first frame points at the active
			// sheet's file. With activeSheetIndex 0 the number passed is 1, so it resolves the
			// same key as the first sheet in WriteFrameScript.
			if (Resources2.FeatureFlags.IsEnabled(23252))
			{
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(605802));
				string sv = (string)this.exporter.StreamNames[this.exporter.RootDirectory + Resources2.FeatureFlags.GetString(605952) + HtmlWriterHelpers.HtmlWriterHelper.FormatIndex(this.activeSheetIndex + 1, 3) + Resources2.FeatureFlags.GetString(605968)];

				if (sv != null)
					wsl.WriteIndented(Resources2.FeatureFlags.GetString(605980) + sv + Resources2.FeatureFlags.GetString(606018));
				else
					wsl.WriteIndented(Resources2.FeatureFlags.GetString(606056) + this.exporter.RootDirectory + Resources2.FeatureFlags.GetString(606094) + HtmlWriterHelpers.HtmlWriterHelper.FormatIndex(this.activeSheetIndex + 1, 3) + Resources2.FeatureFlags.GetString(606110));

				// The remaining frameset lines are built from RootDirectory or fixed text alone,
				// with no StreamNames lookup.
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(606156) + this.exporter.RootDirectory + Resources2.FeatureFlags.GetString(606194));
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(606314));
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(606348));
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(606376));

				wsl.WriteIndented(Resources2.FeatureFlags.GetString(606530));
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(606560));
				wsl.WriteIndented(Resources2.FeatureFlags.GetString(606596));
			}
		}
		
		private void WriteDefinedNames(HtmlWriter wsl)
		{
			// When IsEnabled(23256) is true, no names are written. Names with BuiltIn visibility
			// and two fixed names are skipped, compared case-insensitively by string.Compare with
			// ignoreCase true.
			if (Resources2.FeatureFlags.IsEnabled(23256))
				return;

			foreach (Name definedName in this.workbook.Worksheets.Names)
			{
				if (definedName.GetVisibility() != NameVisibility.Kind.BuiltIn)
				{
					if (string.Compare(definedName.Text, Resources2.FeatureFlags.GetString(606630), true) != 0 && string.Compare(definedName.Text, Resources2.FeatureFlags.GetString(606654), true) != 0)
					{
						string rt = definedName.RefersTo;
						// A reference must be longer than one character. Its first character is
						// dropped, and the rest is then replaced by one fixed text when it
						// contains a certain substring or equals a certain value.
						if (rt != null && rt.Length > 1)
						{
							rt = rt.Substring(1);
							if (rt.IndexOf(Resources2.FeatureFlags.GetString(606682)) != -1 || rt.Equals(Resources2.FeatureFlags.GetString(606696)))
								rt = Resources2.FeatureFlags.GetString(606704);

							int index = -1;

							// A SheetIndex of 0 skips the lookup and leaves index at -1, so no
							// sheet line is written. Otherwise SheetIndex - 1 is matched against
							// each exported sheet's GetSheetIndex. For example, SheetIndex 3
							// matches the sheet whose GetSheetIndex is 2, and if that sheet sits
							// second in exporter.Sheets it writes 1.
							if (definedName.SheetIndex != 0)
							{
								for(int i = 0; i < this.exporter.Sheets.Count; i++)
								{
									Worksheet ws = (Worksheet)this.exporter.Sheets[i];
									if (definedName.SheetIndex - 1 == ws.GetSheetIndex())
									{
										index = i;
										break;
									}
								}
							}
							
							wsl.WriteIndented(Resources2.FeatureFlags.GetString(606718));
							wsl.WriteIndented(Resources2.FeatureFlags.GetString(606750) + this.EscapeText(definedName.Text) + Resources2.FeatureFlags.GetString(606774));

							if (definedName.IsHidden())
								wsl.WriteIndented(Resources2.FeatureFlags.GetString(606796));
							// A name scoped to a sheet that was not exported also keeps index -1
							// and is written with no sheet line.
							if (index != -1)
								wsl.WriteIndented(Resources2.FeatureFlags.GetString(606826) + index + Resources2.FeatureFlags.GetString(606862));
							
							wsl.WriteIndented(Resources2.FeatureFlags.GetString(606896) + this.EscapeText(rt) + Resources2.FeatureFlags.GetString(606926));
							wsl.WriteIndented(Resources2.FeatureFlags.GetString(606954));
						}
					}
				}
			}
		}

		/// <summary>
		/// Makes a single Replace of one fixed string by another and expects str to be non-null. It
		/// is applied to sheet names, defined-name text and references before they are written.
		/// </summary>
		private string EscapeText(string str)
		{
			return str.Replace(Resources2.FeatureFlags.GetString(606988), Resources2.FeatureFlags.GetString(606994));
		}
	}
}
