/*
 * Renders one worksheet of a workbook export as its own HTML file. The constructor picks the
 * worksheet from the exporter's sheet list. WriteSheet then opens a writer through the exporter
 * and emits, in order, the head (title, a style block with page setup inside it), the sheet-view
 * settings, the conditional formats and the body. In the body a data worksheet goes to
 * HtmlSheetWriter and a chart sheet becomes a JPEG image. Most sections are gated by
 * FeatureFlags.IsEnabled: some are skipped when their flag is set and others are written only when
 * it is set. Every literal fragment comes from FeatureFlags.GetString. The linkPrefix field is set
 * in the constructor, overwritten by each WriteSheet call and read by WriteSheetBody.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using App.CellFormatting;
using HtmlSheetTables;
using HtmlWorkbookExport;
using HtmlWriting;
using HtmlWriterHelpers;
using Resources2;
using Runtime3;

namespace WorksheetHtmlWriting
{
	/// <summary>
	/// Holds one exporter, one sheet index and the worksheet resolved from that index, and writes
	/// that sheet's HTML page through calls that run in a fixed order.
	/// </summary>
	internal class WorksheetHtmlWriter
	{
		private Aspose.Cells.Workbook workbook;
		private Aspose.Cells.Worksheet worksheet;
		/// <summary>
		/// Zero-based index into the exporter's sheets. The value -1 makes the constructor fall
		/// back to sheet 0 and makes WriteSheet return null without writing a file.
		/// </summary>
		private int sheetIndex;
		private HtmlWorkbookExporter exporter;
		/// <summary>
		/// Starts as the constructor argument and is replaced by WriteSheet's argument before the
		/// body is written, so the body always sees the prefix from the latest WriteSheet call.
		/// </summary>
		private string linkPrefix;

		internal WorksheetHtmlWriter(HtmlWorkbookExporter exporter, int sheetIndex, string linkPrefix)
		{
			// Runs before any exporter member is read, so the library setup is done before the
			// workbook and sheets are touched.
			Bootstrap.Initialize();
			this.exporter = exporter;
			this.sheetIndex = sheetIndex;
			this.workbook = exporter.Workbook;
			// With -1 the first sheet is still loaded, so methods that read worksheet have an
			// object to work on even though WriteSheet produces nothing for that index.
			if (sheetIndex != -1)
			{
				this.worksheet = (Aspose.Cells.Worksheet)exporter.Sheets[sheetIndex];
			}
			else
			{
				this.worksheet = (Aspose.Cells.Worksheet)exporter.Sheets[0];
			}
			this.linkPrefix = linkPrefix;
		}

		/// <summary>
		/// Returns the generated file name, or null when sheetIndex is -1. The writer argument may
		/// be null; in that case the exporter opens the output itself, and the finally block closes
		/// its streams.
		/// </summary>
		internal string WriteSheet(HtmlWriter writer, string outputPath, string linkPrefix, string resourcePath, string fileSuffix, Aspose.Cells.HtmlSaveOptions saveOptions)
		{
			this.linkPrefix = linkPrefix;
			// PrepareForExport runs before the -1 check, so the workbook is prepared even when no
			// file is written for this sheet.
			this.workbook.PrepareForExport();
			if (this.sheetIndex == -1)
			{
				return null;
			}
			// The file name is a prefix, the one-based sheet number padded by PadNumber to three
			// places, and a suffix. For example, sheetIndex 4 gives the number 5 padded to width
			// 3.
			string fileName = FeatureFlags.GetString(607008) + HtmlWriterHelper.PadNumber(this.sheetIndex + 1, 3) + FeatureFlags.GetString(607022);
			HtmlWriter sheetWriter = null;
			try
			{
				// The writer is opened with both the caller's writer and the output settings;
				// every later step writes to the returned sheetWriter.
				sheetWriter = this.exporter.OpenSheetWriter(fileName, writer, outputPath, linkPrefix, resourcePath, fileSuffix);
				sheetWriter.WriteDocumentHeader(true, this.worksheet.DisplayRightToLeft);
				sheetWriter.WriteNewLine();
				sheetWriter.WriteCloseTag();
				sheetWriter.WriteMetaTags(false);
				// The output is written in sequence, so the title and head styles must come before
				// the sheet view and conditional formats, and the body comes last before the
				// writer is flushed.
				this.WriteTitle(sheetWriter);
				this.WriteHeadStyles(sheetWriter);
				sheetWriter.WriteIndented(FeatureFlags.GetString(607034));
				this.WriteSheetView(sheetWriter);
				this.WriteConditionalFormats(sheetWriter);
				sheetWriter.WriteIndented(FeatureFlags.GetString(607086));
				sheetWriter.WriteBreak();
				sheetWriter.WriteNewLine();
				this.WriteSheetBody(sheetWriter, outputPath, linkPrefix, resourcePath, fileSuffix, saveOptions);
				sheetWriter.WriteNewLine();
				sheetWriter.WriteOpenTag();
				sheetWriter.WriteNewLine();
				sheetWriter.FlushWriter();
			}
			finally
			{
				// Streams are closed only when this writer was opened and the caller passed no
				// writer. The loop closes every stream in the exporter's OpenStreams list. Because
				// this sits in finally, it also runs when an exception is thrown after the writer
				// opened.
				if (sheetWriter != null && writer == null)
				{
					for (int index = 0; index < this.exporter.OpenStreams.Count; index++)
					{
						Stream stream = (Stream)this.exporter.OpenStreams[index];
						this.exporter.StreamProvider.Close(null, stream);
					}
				}
			}
			return fileName;
		}

		/// <summary>
		/// Writes one block per conditional-format collection and one entry per condition inside
		/// it. The method does nothing when flag 23260 is set.
		/// </summary>
		internal void WriteConditionalFormats(HtmlWriter writer)
		{
			if (FeatureFlags.IsEnabled(23260))
			{
				return;
			}
			Aspose.Cells.ConditionalFormattingCollection conditionalFormattings = this.worksheet.ConditionalFormattings;
			for (int index = 0; index < conditionalFormattings.Count; index++)
			{
				Aspose.Cells.FormatConditionCollection conditions = conditionalFormattings[index];
				// An empty collection ends the method rather than moving to the next one, so no
				// collection after it is written.
				if (conditions.Count == 0)
				{
					return;
				}
				writer.WriteIndented(FeatureFlags.GetString(607126));
				// The range line is written only when the collection has at least one cell area.
				// All areas from index 0 to Count are joined into one string.
				if (conditions.CellAreaList != null && conditions.CellAreaList.Count > 0)
				{
					string areas = EnumConverters.JoinCellAreaNames(conditions.CellAreaList, 0, conditions.CellAreaList.Count);
					writer.WriteIndented(FeatureFlags.GetString(607186) + areas + FeatureFlags.GetString(607216));
				}
				for (int i = 0; i < conditions.Count; i++)
				{
					Aspose.Cells.FormatCondition condition = conditions[i];
					writer.WriteIndented(FeatureFlags.GetString(607240));
					// An operator is written only for cell-value conditions whose operator is not
					// None, and only when GetOperatorName returns a name.
					if (condition.Type == Aspose.Cells.FormatConditionType.CellValue && condition.Operator != Aspose.Cells.OperatorType.None)
					{
						string operatorName = HtmlWriterHelper.GetOperatorName(condition);
						if (operatorName != null)
						{
							writer.WriteIndented(FeatureFlags.GetString(607278) + operatorName + FeatureFlags.GetString(607318));
						}
					}
					// The first formula is written for every condition, escaped by EscapeFormula
					// before it is inserted.
					writer.WriteIndented(FeatureFlags.GetString(607350) + HtmlWriterHelper.EscapeFormula(condition.Formula1) + FeatureFlags.GetString(607384));
					// A second formula is written only for Between and NotBetween, the operators
					// that take two bounds.
					if (condition.Operator == Aspose.Cells.OperatorType.Between || condition.Operator == Aspose.Cells.OperatorType.NotBetween)
					{
						writer.WriteIndented(FeatureFlags.GetString(607410) + HtmlWriterHelper.EscapeFormula(condition.Formula2) + FeatureFlags.GetString(607444));
					}
					// The condition's style is turned into CSS and wrapped in fixed text, then
					// written after a leading fragment on the same line.
					string styleCss = HtmlWriterHelper.GetStyleCss(condition);
					string formatting = FeatureFlags.GetString(607470) + styleCss + FeatureFlags.GetString(607488);
					writer.WriteIndented(FeatureFlags.GetString(607498) + formatting);
					writer.WriteIndented(FeatureFlags.GetString(607532));
				}
				writer.WriteIndented(FeatureFlags.GetString(607572));
			}
		}

		/// <summary>
		/// Writes the page body only when flag 23264 is set. With the flag clear, the page gets no
		/// body content from this method.
		/// </summary>
		internal void WriteSheetBody(HtmlWriter writer, string outputPath, string linkPrefix, string resourcePath, string fileSuffix, Aspose.Cells.HtmlSaveOptions saveOptions)
		{
			if (FeatureFlags.IsEnabled(23264))
			{
				writer.WriteIndented(FeatureFlags.GetString(607634));
				writer.WriteNewLine();
				// The same SheetName check guards the opening fragment here and the closing
				// fragment after the content, so the two stay paired. The description is written
				// only inside that opening and only when it is non-null.
				if (this.exporter.SheetName != null)
				{
					writer.WriteIndented(FeatureFlags.GetString(607696));
					if (this.exporter.Description != null)
					{
						string value = FeatureFlags.GetString(607736) + this.exporter.Description + FeatureFlags.GetString(607926);
						writer.WriteIndented(value);
					}
				}
				// Data worksheets are written by HtmlSheetWriter using the linkPrefix field. Chart
				// sheets produce an image only when BasePath is set, because the image file is
				// saved under that path. Other sheet types get only the surrounding fragments.
				if (this.worksheet.Type == Aspose.Cells.SheetType.Worksheet)
				{
					HtmlSheetWriter sheetWriter = new HtmlSheetWriter(this.exporter, this.worksheet, writer, outputPath, this.linkPrefix, resourcePath, fileSuffix, saveOptions);
					sheetWriter.SetLinkPrefix(this.linkPrefix);
					sheetWriter.Write();
				}
				else if (this.worksheet.Type == Aspose.Cells.SheetType.Chart && this.exporter.BasePath != null)
				{
					this.WriteChartImage(writer);
				}
				if (this.exporter.SheetName != null)
				{
					writer.WriteIndented(FeatureFlags.GetString(607940));
				}
				writer.WriteNewLine();
				writer.WriteIndented(FeatureFlags.GetString(607956));
			}
		}

		/// <summary>
		/// Only the first chart on the sheet is rendered. The method returns with no output when
		/// there are no charts, the chart is null, rendering fails or yields no bitmap, or flag
		/// 23268 is clear.
		/// </summary>
		private void WriteChartImage(HtmlWriter writer)
		{
			if (FeatureFlags.IsEnabled(23268))
			{
				if (this.worksheet.Charts.Count == 0)
				{
					return;
				}
				Aspose.Cells.Charts.Chart chart = this.worksheet.Charts[0];
				if (chart == null)
				{
					return;
				}
				bool formattingChanged;
				Bitmap bitmap;
				try
				{
					formattingChanged = false;
					// A chart area with no formatting is switched to custom formatting with a
					// white foreground for the render, then set back to None after ToImage. This
					// gives the image a white background without leaving the change in the
					// workbook.
					if (chart.ChartArea.Area.Formatting == Aspose.Cells.Charts.FormattingType.None)
					{
						chart.ChartArea.Area.Formatting = Aspose.Cells.Charts.FormattingType.Custom;
						chart.ChartArea.Area.ForegroundColor = Color.White;
						formattingChanged = true;
					}
					bitmap = chart.ToImage();
					if (formattingChanged)
					{
						chart.ChartArea.Area.Formatting = Aspose.Cells.Charts.FormattingType.None;
					}
					if (bitmap == null)
					{
						return;
					}
				}
				catch
				{
					return;
				}
				string text = FeatureFlags.GetString(607974) + this.worksheet.Name + FeatureFlags.GetString(607988);
				// The image name is built from the sheet name between fixed fragments and then
				// passed through MakeSafeFileName, so the sheet name can be used as part of a file
				// name.
				text = HtmlWriterHelper.MakeSafeFileName(text);
				string imagePath = this.exporter.BasePath + text;
				// CreateDirectory does nothing if the folder already exists, so calling it before
				// every save is harmless.
				Directory.CreateDirectory(this.exporter.BasePath);
				// The bitmap is always saved in JPEG format, whatever extension the name fragments
				// give.
				bitmap.Save(imagePath, ImageFormat.Jpeg);
				// Picks the link written into the page. Absolute links use BaseUrl when set,
				// otherwise BasePath. Relative links for a single-sheet export are prefixed with
				// RootDirectory and the directory separator, for example "out" plus separator plus
				// the name. Multi-sheet exports keep the bare name.
				if (this.exporter.UseAbsoluteLinks())
				{
					if (this.exporter.BaseUrl != null)
					{
						text = this.exporter.BaseUrl + text;
					}
					else
					{
						text = this.exporter.BasePath + text;
					}
				}
				else if (!this.exporter.IsMultipleSheets())
				{
					text = this.exporter.RootDirectory + Path.DirectorySeparatorChar + text;
				}
				string value = FeatureFlags.GetString(608000) + text + FeatureFlags.GetString(608024);
				writer.WriteIndented(value);
			}
		}

		/// <summary>
		/// Writes the page title with the exporter's Caption inserted, followed by two fixed head
		/// fragments.
		/// </summary>
		private void WriteTitle(HtmlWriter writer)
		{
			string value = FeatureFlags.GetString(608044) + this.exporter.Caption + FeatureFlags.GetString(608132);
			writer.WriteIndented(value);
			writer.WriteIndented(FeatureFlags.GetString(608140));
			writer.WriteIndented(FeatureFlags.GetString(608220));
		}

		/// <summary>
		/// Writes a fixed sequence of head lines when flag 23272 is set. The page-setup block is
		/// inserted partway through, so it lands inside the surrounding fragments.
		/// </summary>
		private void WriteHeadStyles(HtmlWriter writer)
		{
			if (FeatureFlags.IsEnabled(23272))
			{
				writer.WriteIndented(FeatureFlags.GetString(608310));
				writer.WriteIndented(FeatureFlags.GetString(608342));
				writer.WriteIndented(FeatureFlags.GetString(608360));
				writer.WriteIndented(FeatureFlags.GetString(608434));
				writer.WriteIndented(FeatureFlags.GetString(608508));
				writer.WriteIndented(FeatureFlags.GetString(608582));
				writer.WriteIndented(FeatureFlags.GetString(608658));
				writer.WriteIndented(FeatureFlags.GetString(608678));
				writer.WriteIndented(FeatureFlags.GetString(608706));
				writer.WriteIndented(FeatureFlags.GetString(608792));
				writer.WriteIndented(FeatureFlags.GetString(608810));
				writer.WriteIndented(FeatureFlags.GetString(608832));
				writer.WriteIndented(FeatureFlags.GetString(608914));
				this.WritePageSetup(writer);
				writer.WriteIndented(FeatureFlags.GetString(608998));
				writer.WriteIndented(FeatureFlags.GetString(609008));
				writer.WriteIndented(FeatureFlags.GetString(609028));
				writer.WriteIndented(FeatureFlags.GetString(609140));
				writer.WriteIndented(FeatureFlags.GetString(609152));
				writer.WriteIndented(FeatureFlags.GetString(609202));
				writer.WriteIndented(FeatureFlags.GetString(609210));
				writer.WriteIndented(FeatureFlags.GetString(609282));
				writer.WriteIndented(FeatureFlags.GetString(609376));
				// The zero-based sheetIndex is written here, while the file name uses the
				// one-based number.
				writer.WriteIndented(FeatureFlags.GetString(609506) + EnumConverters.IntToString(this.sheetIndex) + FeatureFlags.GetString(609564));
				writer.WriteIndented(FeatureFlags.GetString(609572));
				writer.WriteIndented(FeatureFlags.GetString(609588));
				writer.WriteIndented(FeatureFlags.GetString(609680));
				writer.WriteIndented(FeatureFlags.GetString(609688));
				writer.WriteIndented("");
				writer.WriteIndented(FeatureFlags.GetString(609694));
				// Caption is inserted a second time, separate from the title written by
				// WriteTitle.
				writer.WriteIndented(FeatureFlags.GetString(609752) + this.exporter.Caption + FeatureFlags.GetString(609814));
				writer.WriteIndented(FeatureFlags.GetString(609824));
				writer.WriteIndented(FeatureFlags.GetString(609836));
				writer.WriteIndented(FeatureFlags.GetString(609872));
				writer.WriteIndented(FeatureFlags.GetString(609886));
				writer.WriteIndented(FeatureFlags.GetString(609908));
			}
		}

		/// <summary>
		/// Writes the sheet's print layout when flag 23276 is set. It covers header and footer
		/// text, four margins, header and footer margins, an optional first page number, the
		/// orientation and the centering options.
		/// </summary>
		internal void WritePageSetup(HtmlWriter writer)
		{
			if (FeatureFlags.IsEnabled(23276))
			{
				Aspose.Cells.PageSetup pageSetup = this.worksheet.PageSetup;
				writer.WriteIndented(FeatureFlags.GetString(609932));
				writer.WriteIndented(FeatureFlags.GetString(609946));
				// The three header sections and the three footer sections are each joined and
				// trimmed. A header or footer that is empty after trimming is not written.
				string header = pageSetup.GetHeader(0) + pageSetup.GetHeader(1) + pageSetup.GetHeader(2);
				string footer = pageSetup.GetFooter(0) + pageSetup.GetFooter(1) + pageSetup.GetFooter(2);
				header = header.Trim();
				footer = footer.Trim();
				if (header.Length > 0)
				{
					writer.WriteIndented(FeatureFlags.GetString(609954) + header + FeatureFlags.GetString(609992));
				}
				if (footer.Length > 0)
				{
					writer.WriteIndented(FeatureFlags.GetString(609998) + footer + FeatureFlags.GetString(610036));
				}
				// Margins are written in the order top, right, bottom, left, each converted by
				// DoubleToString and separated by fixed fragments.
				string margins = EnumConverters.DoubleToString(pageSetup.TopMarginInch) + FeatureFlags.GetString(610042) + EnumConverters.DoubleToString(pageSetup.RightMarginInch) + FeatureFlags.GetString(610052) + EnumConverters.DoubleToString(pageSetup.BottomMarginInch) + FeatureFlags.GetString(610062) + EnumConverters.DoubleToString(pageSetup.LeftMarginInch) + FeatureFlags.GetString(610072);
				writer.WriteIndented(FeatureFlags.GetString(610082) + margins);
				writer.WriteIndented(FeatureFlags.GetString(610102) + EnumConverters.DoubleToString(pageSetup.HeaderMarginInch) + FeatureFlags.GetString(610144));
				writer.WriteIndented(FeatureFlags.GetString(610154) + EnumConverters.DoubleToString(pageSetup.FooterMarginInch) + FeatureFlags.GetString(610196));
				// A first page number is written only when the sheet does not number pages
				// automatically.
				if (!pageSetup.IsAutoFirstPageNumber)
				{
					writer.WriteIndented(FeatureFlags.GetString(610206) + EnumConverters.IntToString(pageSetup.FirstPageNumber) + FeatureFlags.GetString(610258));
				}
				// Landscape selects one fragment; every other orientation value selects the other.
				string orientation = (pageSetup.Orientation == Aspose.Cells.PageOrientationType.Landscape) ? FeatureFlags.GetString(610284) : FeatureFlags.GetString(610264);
				writer.WriteIndented(FeatureFlags.GetString(610306) + orientation + FeatureFlags.GetString(610354));
				if (pageSetup.CenterHorizontally)
				{
					writer.WriteIndented(FeatureFlags.GetString(610360));
				}
				if (pageSetup.CenterVertically)
				{
					writer.WriteIndented(FeatureFlags.GetString(610432));
				}
				writer.WriteIndented(FeatureFlags.GetString(610500));
			}
		}

		/// <summary>
		/// Writes the sheet's view and print options, which is skipped when flag 23280 is set.
		/// Settings that match the defaults, such as visible gridlines or a first visible row of 0,
		/// are left out.
		/// </summary>
		internal void WriteSheetView(HtmlWriter writer)
		{
			if (FeatureFlags.IsEnabled(23280))
			{
				return;
			}
			// The sheet's standard column width in pixels is converted by ConvertPixels before it
			// is written.
			long standardWidth = HtmlWriterHelper.ConvertPixels(this.worksheet.Cells.StandardWidthPixels);
			writer.WriteIndented(FeatureFlags.GetString(610508));
			writer.WriteIndented(FeatureFlags.GetString(610552) + standardWidth + FeatureFlags.GetString(610592));
			// A fragment is written when the page setup scales by fitting to pages rather than by
			// a percentage.
			if (!this.worksheet.PageSetup.IsPercentScale)
			{
				writer.WriteIndented(FeatureFlags.GetString(610632));
			}
			this.WritePrintSettings(writer);
			this.WriteZoom(writer);
			if (this.worksheet.IsSelected)
			{
				writer.WriteIndented(FeatureFlags.GetString(610666));
			}
			if (!this.worksheet.IsVisible)
			{
				writer.WriteIndented(FeatureFlags.GetString(610698));
			}
			if (!this.worksheet.IsGridlinesVisible)
			{
				writer.WriteIndented(FeatureFlags.GetString(610772));
			}
			if (!this.worksheet.IsRowColumnHeadersVisible)
			{
				writer.WriteIndented(FeatureFlags.GetString(610830));
			}
			// The first visible column and row are zero-based and are written only when non-zero.
			if (this.worksheet.FirstVisibleColumn != 0)
			{
				writer.WriteIndented(FeatureFlags.GetString(610886) + EnumConverters.IntToString(this.worksheet.FirstVisibleColumn) + FeatureFlags.GetString(610934));
			}
			if (this.worksheet.FirstVisibleRow != 0)
			{
				writer.WriteIndented(FeatureFlags.GetString(610982) + EnumConverters.IntToString(this.worksheet.FirstVisibleRow) + FeatureFlags.GetString(611022));
			}
			this.WriteHyperlinks(writer);
			// Protection details are written only when the sheet returns a protection object.
			if (this.worksheet.GetProtection() != null)
			{
				this.WriteProtection(writer);
			}
			writer.WriteIndented(FeatureFlags.GetString(611062));
		}

		/// <summary>
		/// Writes protection settings when flag 23284 is set. Content, objects and scenarios each
		/// write one of two fragments. The formatting, inserting, deleting, sorting, filtering and
		/// pivot-table permissions are written only when allowed.
		/// </summary>
		private void WriteProtection(HtmlWriter writer)
		{
			if (FeatureFlags.IsEnabled(23284))
			{
				Aspose.Cells.Protection protection = this.worksheet.GetProtection();
				if (!protection.AllowEditingContent)
				{
					writer.WriteIndented(FeatureFlags.GetString(611108));
				}
				else
				{
					writer.WriteIndented(FeatureFlags.GetString(611200));
				}
				if (!protection.AllowEditingObject)
				{
					writer.WriteIndented(FeatureFlags.GetString(611294));
				}
				else
				{
					writer.WriteIndented(FeatureFlags.GetString(611382));
				}
				if (!protection.AllowEditingScenario)
				{
					writer.WriteIndented(FeatureFlags.GetString(611472));
				}
				else
				{
					writer.WriteIndented(FeatureFlags.GetString(611568));
				}
				// Selection writes one fragment when both locked and unlocked cells are blocked, a
				// different one when just one of them is blocked, and nothing when both are
				// allowed.
				if (!protection.AllowSelectingLockedCell || !protection.AllowSelectingUnlockedCell)
				{
					if (!protection.AllowSelectingLockedCell && !protection.AllowSelectingUnlockedCell)
					{
						writer.WriteIndented(FeatureFlags.GetString(611666));
					}
					else
					{
						writer.WriteIndented(FeatureFlags.GetString(611772));
					}
				}
				if (protection.AllowFormattingCell)
				{
					writer.WriteIndented(FeatureFlags.GetString(611882));
				}
				if (protection.AllowFormattingColumn)
				{
					writer.WriteIndented(FeatureFlags.GetString(611930));
				}
				if (protection.AllowFormattingRow)
				{
					writer.WriteIndented(FeatureFlags.GetString(611972));
				}
				if (protection.AllowInsertingColumn)
				{
					writer.WriteIndented(FeatureFlags.GetString(612014));
				}
				if (protection.AllowInsertingRow)
				{
					writer.WriteIndented(FeatureFlags.GetString(612060));
				}
				if (protection.AllowInsertingHyperlink)
				{
					writer.WriteIndented(FeatureFlags.GetString(612106));
				}
				if (protection.AllowDeletingColumn)
				{
					writer.WriteIndented(FeatureFlags.GetString(612164));
				}
				if (protection.AllowDeletingRow)
				{
					writer.WriteIndented(FeatureFlags.GetString(612210));
				}
				if (protection.AllowSorting)
				{
					writer.WriteIndented(FeatureFlags.GetString(612256));
				}
				if (protection.AllowFiltering)
				{
					writer.WriteIndented(FeatureFlags.GetString(612290));
				}
				if (protection.AllowUsingPivotTable)
				{
					writer.WriteIndented(FeatureFlags.GetString(612328));
				}
			}
		}

		private void WriteHyperlinks(HtmlWriter writer)
		{
		}

		/// <summary>
		/// Writes printer options when flag 23288 is set. Fit-to-pages values of 1 and a zoom of
		/// 100 are left out, and the paper size is written as its integer enum value.
		/// </summary>
		private void WritePrintSettings(HtmlWriter writer)
		{
			if (FeatureFlags.IsEnabled(23288))
			{
				writer.WriteIndented(FeatureFlags.GetString(612382));
				Aspose.Cells.PageSetup pageSetup = this.worksheet.PageSetup;
				if (pageSetup.FitToPagesWide != 1)
				{
					writer.WriteIndented(FeatureFlags.GetString(612406) + EnumConverters.IntToString(pageSetup.FitToPagesWide) + FeatureFlags.GetString(612438));
				}
				if (pageSetup.FitToPagesTall != 1)
				{
					writer.WriteIndented(FeatureFlags.GetString(612468) + EnumConverters.IntToString(pageSetup.FitToPagesTall) + FeatureFlags.GetString(612502));
				}
				if (pageSetup.Order == Aspose.Cells.PrintOrderType.OverThenDown)
				{
					writer.WriteIndented(FeatureFlags.GetString(612534));
				}
				if (pageSetup.BlackAndWhite)
				{
					writer.WriteIndented(FeatureFlags.GetString(612574));
				}
				if (pageSetup.PrintDraft)
				{
					writer.WriteIndented(FeatureFlags.GetString(612618));
				}
				writer.WriteIndented(FeatureFlags.GetString(612660) + EnumConverters.IntToString((int)pageSetup.PaperSize) + FeatureFlags.GetString(612704));
				if (pageSetup.Zoom != 100)
				{
					writer.WriteIndented(FeatureFlags.GetString(612746) + EnumConverters.IntToString(pageSetup.Zoom) + FeatureFlags.GetString(612772));
				}
				writer.WriteIndented(FeatureFlags.GetString(612796) + EnumConverters.IntToString(pageSetup.PrintQuality) + FeatureFlags.GetString(612852));
				writer.WriteIndented(FeatureFlags.GetString(612906) + EnumConverters.IntToString(pageSetup.PrintQuality) + FeatureFlags.GetString(612958));
				if (pageSetup.PrintHeadings)
				{
					writer.WriteIndented(FeatureFlags.GetString(613008));
				}
				// Only sheet-end and in-place comment printing write a fragment; any other value
				// writes nothing.
				if (pageSetup.PrintComments == Aspose.Cells.PrintCommentsType.PrintSheetEnd)
				{
					writer.WriteIndented(FeatureFlags.GetString(613054));
				}
				else if (pageSetup.PrintComments == Aspose.Cells.PrintCommentsType.PrintInPlace)
				{
					writer.WriteIndented(FeatureFlags.GetString(613152));
				}
				// Only the NA, dash and blank error modes write a fragment; any other value writes
				// nothing.
				if (pageSetup.PrintErrors == Aspose.Cells.PrintErrorsType.PrintErrorsNA)
				{
					writer.WriteIndented(FeatureFlags.GetString(613248));
				}
				else if (pageSetup.PrintErrors == Aspose.Cells.PrintErrorsType.PrintErrorsDash)
				{
					writer.WriteIndented(FeatureFlags.GetString(613322));
				}
				else if (pageSetup.PrintErrors == Aspose.Cells.PrintErrorsType.PrintErrorsBlank)
				{
					writer.WriteIndented(FeatureFlags.GetString(613400));
				}
				if (pageSetup.PrintGridlines)
				{
					writer.WriteIndented(FeatureFlags.GetString(613480));
				}
				writer.WriteIndented(FeatureFlags.GetString(613516));
			}
		}

		/// <summary>
		/// Unlike the other sections, this is not gated by a flag. Page-break preview adds a
		/// fragment, and the zoom is written only when it is not 100; for example, 75 is written
		/// and 100 is omitted.
		/// </summary>
		private void WriteZoom(HtmlWriter writer)
		{
			int zoom = this.worksheet.Zoom;
			if (this.worksheet.IsPageBreakPreview)
			{
				writer.WriteIndented(FeatureFlags.GetString(613542));
			}
			if (zoom != 100)
			{
				writer.WriteIndented(FeatureFlags.GetString(613592) + EnumConverters.IntToString(zoom) + FeatureFlags.GetString(613614));
			}
		}
	}
}
