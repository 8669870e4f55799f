/*
 * Reads one worksheet's record stream and acts on each record according to its 16-bit id. Some
 * records are applied directly to the workbook settings or to the current sheet's protection, page
 * setup, cells and auto filter. Others go to helper readers for cells, validations, tables,
 * drawings and conditional formats. Most cases call ReadRecordData first, which fills the shared
 * recordData buffer that helpers such as ReadSortData, ReadProtectedRanges and
 * ReadErrorCheckOptions then parse, so those helpers must run right after that call. When a case
 * reads ahead and finds an id it does not own, it seeks back two bytes so the main loop reads that
 * id again. The loop ends at id 10, which hands off to ApplyViewSettings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Aspose.Cells;
using Aspose.Cells.Charts;
using Aspose.Cells.Drawing;
using XLS = Aspose.Cells;
using Streams;

namespace Spreadsheet.Import
{
	internal partial class SheetRecordReader
	{
		/// <summary>
		/// Loops one record at a time, reading a two-byte id and dispatching on it. Ids it does not
		/// handle are skipped by their stated length, so the reader stays aligned on the next
		/// record header.
		/// </summary>
		private void ParseRecords(MemoryReader reader)
		{
			// When this flag is off, nothing is read and the reader position stays where it was.
			if (Resources2.FeatureFlags.IsEnabled(16720))
			{
				// One style index for each of 256 columns, all starting at 15. ReadColumnInfo and
				// ReadRowDifferences share and update this array for the whole sheet.
				ushort[] columnStyles = new ushort[256];
				for (int i = 0; i < columnStyles.Length; i++)
				{
					columnStyles[i] = 15;
				}
				this.currentRow = null;
				this.conditionalFormatIndex = new Hashtable();
				// Set only when id 160 is seen, so that ApplyViewSettings gives a default zoom
				// only to sheets that stored none.
				bool hasZoom = false;
				for (;;)
				{
					this.recordId = reader.ReadUInt16(this.headerBuffer);
					switch (this.recordId)
					{
					// Id 10 ends the sheet: only its two length bytes are skipped, then view
					// settings are applied and the method returns.
					case 10:
						reader.SeekFromCurrent(2);
						this.ApplyViewSettings(hasZoom);
						return;
					case 6:
					case 1030:
						this.ReadFormulaCell(reader);
						break;
					case 12:
						this.ReadRecordData(reader);
						this.worksheets.GetWorkbook().Settings.MaxIteration = BitConverter.ToUInt16(this.recordData, 0);
						break;
					case 13:
						this.ReadRecordData(reader);
						// 0 means manual and 1 means automatic; any other value, for example 2,
						// becomes automatic except tables.
						switch (BitConverter.ToUInt16(this.recordData, 0))
						{
						case 0:
							this.worksheets.GetWorkbook().Settings.CalcMode = CalcModeType.Manual;
							break;
						case 1:
							this.worksheets.GetWorkbook().Settings.CalcMode = CalcModeType.Automatic;
							break;
						default:
							this.worksheets.GetWorkbook().Settings.CalcMode = CalcModeType.AutomaticExceptTable;
							break;
						}
						break;
					case 15:
						this.ReadRecordData(reader);
						// R1C1 mode is turned on when the stored word is zero, so 0 gives true and
						// 1 gives false.
						this.worksheets.GetWorkbook().Settings.SetR1C1Mode(BitConverter.ToUInt16(this.recordData, 0) == 0);
						break;
					case 16:
						this.ReadRecordData(reader);
						this.worksheets.GetWorkbook().Settings.MaxChange = BitConverter.ToDouble(this.recordData, 0);
						break;
					case 17:
						this.ReadRecordData(reader);
						this.worksheets.GetWorkbook().Settings.Iteration = (this.recordData[0] == 1);
						break;
					case 18:
						this.ReadRecordData(reader);
						// The stored byte is inverted: any non-zero first byte turns off editing
						// of content. The same applies to ids 99 and 221.
						this.currentSheet.Protection.AllowEditingContent = (this.recordData[0] == 0);
						break;
					case 19:
						this.ReadRecordData(reader);
						this.currentSheet.Protection.SetPasswordHash(BitConverter.ToUInt16(this.recordData, 0));
						break;
					case 20:
						this.ReadRecordData(reader);
						// An empty header leaves the page setup's existing header unchanged; id 21
						// does the same for the footer.
						if (this.recordData != null && this.recordData.Length != 0)
						{
							this.cells.GetPageSetup().SetHeaderData(this.recordData);
						}
						break;
					case 21:
						this.ReadRecordData(reader);
						if (this.recordData != null && this.recordData.Length != 0)
						{
							this.cells.GetPageSetup().SetFooterData(this.recordData);
						}
						break;
					case 26:
						this.ReadVerticalPageBreaks(reader);
						break;
					case 27:
						this.ReadHorizontalPageBreaks(reader);
						break;
					case 28:
						this.ReadCommentAuthor(reader);
						break;
					case 29:
						this.ReadDataValidation(reader);
						break;
					case 38:
						this.ReadRecordData(reader);
						// A margin outside 0 to 49 inches is replaced by 0, so 55.0 becomes 0.0
						// while 0.75 is kept. Ids 39 to 41 apply the same rule.
						this.cells.GetPageSetup().LeftMarginInch = ((BitConverter.ToDouble(this.recordData, 0) < 0.0 || BitConverter.ToDouble(this.recordData, 0) > 49.0) ? 0.0 : BitConverter.ToDouble(this.recordData, 0));
						break;
					case 39:
						this.ReadRecordData(reader);
						this.cells.GetPageSetup().RightMarginInch = ((BitConverter.ToDouble(this.recordData, 0) < 0.0 || BitConverter.ToDouble(this.recordData, 0) > 49.0) ? 0.0 : BitConverter.ToDouble(this.recordData, 0));
						break;
					case 40:
						this.ReadRecordData(reader);
						this.cells.GetPageSetup().TopMarginInch = ((BitConverter.ToDouble(this.recordData, 0) < 0.0 || BitConverter.ToDouble(this.recordData, 0) > 49.0) ? 0.0 : BitConverter.ToDouble(this.recordData, 0));
						break;
					case 41:
						this.ReadRecordData(reader);
						this.cells.GetPageSetup().BottomMarginInch = ((BitConverter.ToDouble(this.recordData, 0) < 0.0 || BitConverter.ToDouble(this.recordData, 0) > 49.0) ? 0.0 : BitConverter.ToDouble(this.recordData, 0));
						break;
					case 42:
						this.ReadRecordData(reader);
						// Only the first two bytes are tested, and a non-zero value in either one
						// turns the option on.
						if (this.recordData[0] == 0 && this.recordData[1] == 0)
						{
							this.cells.GetPageSetup().PrintHeadings = false;
							break;
						}
						this.cells.GetPageSetup().PrintHeadings = true;
						break;
					case 43:
						this.ReadRecordData(reader);
						if (this.recordData[0] == 0 && this.recordData[1] == 0)
						{
							this.cells.GetPageSetup().PrintGridlines = false;
							break;
						}
						this.cells.GetPageSetup().PrintGridlines = true;
						break;
					case 65:
						this.ReadPaneRecord(reader);
						break;
					case 77:
						// This case reads its own header: the length, then a two-byte flag word
						// that counts toward that length.
						this.recordLength = reader.ReadUInt16(this.headerBuffer);
						int printerFlags = reader.ReadUInt16(this.headerBuffer);
						// A non-zero flag word skips the rest of the body and keeps no printer
						// settings.
						if (printerFlags != 0)
						{
							reader.SeekFromCurrent(this.recordLength - 2);
							break;
						}
						byte[] chunk = new byte[this.recordLength - 2];
						reader.ReadBytes(chunk);
						ArrayList chunks = new ArrayList();
						chunks.Add(chunk);
						int totalLength = chunk.Length;
						// Gathers the records that continue this one. Later records with id 77
						// have their flag word dropped, while records with id 60 are added whole.
						for (;;)
						{
							this.recordId = reader.ReadUInt16(this.headerBuffer);
							if (this.recordId == 77)
							{
								this.recordLength = reader.ReadUInt16(this.headerBuffer);
								reader.ReadUInt16(this.headerBuffer);
								chunk = new byte[this.recordLength - 2];
								reader.ReadBytes(chunk);
								chunks.Add(chunk);
								totalLength += chunk.Length;
							}
							else if (this.recordId == 60)
							{
								this.ReadRecordData(reader);
								chunks.Add(this.recordData);
								totalLength += this.recordLength;
							}
							else
							{
								break;
							}
						}
						// The loop has already read the id of the first unrelated record, so the
						// reader steps back for the main loop to read it.
						reader.SeekFromCurrent(-2);
						// Joins the chunks in order. For example, chunks of 100 and 40 bytes give
						// a 140-byte buffer with the second chunk starting at offset 100.
						byte[] printerSettings = new byte[totalLength];
						totalLength = 0;
						for (int index = 0; index < chunks.Count; index++)
						{
							chunk = (byte[])chunks[index];
							Array.Copy(chunk, 0, printerSettings, totalLength, chunk.Length);
							totalLength += chunk.Length;
						}
						this.currentSheet.Cells.GetPageSetup().SetPrinterSettings(printerSettings);
						break;
					case 85:
						this.ReadColumnWidth(reader);
						break;
					case 95:
						this.ReadRecordData(reader);
						this.worksheets.GetWorkbook().Settings.RecalculateBeforeSave = (this.recordData[0] == 1);
						break;
					case 99:
						this.ReadRecordData(reader);
						this.currentSheet.Protection.AllowEditingObject = (this.recordData[0] == 0);
						break;
					case 125:
						this.ReadColumnInfo(reader, columnStyles);
						break;
					case 129:
						this.ReadRecordData(reader);
						// When bit 256 is clear, percent scaling is used. Bits 64 and 128 can only
						// turn summary placement off, never on, so flags of 448 leave
						// IsPercentScale false and the outline defaults untouched.
						this.currentSheet.WsBoolFlags = BitConverter.ToInt16(this.recordData, 0);
						if ((this.currentSheet.WsBoolFlags & 256) == 0)
						{
							this.cells.GetPageSetup().IsPercentScale = true;
						}
						else
						{
							this.cells.GetPageSetup().IsPercentScale = false;
						}
						if ((this.currentSheet.WsBoolFlags & 64) == 0)
						{
							this.currentSheet.Outline.SummaryRowBelow = false;
						}
						if ((this.currentSheet.WsBoolFlags & 128) == 0)
						{
							this.currentSheet.Outline.SummaryColumnRight = false;
						}
						break;
					case 131:
						this.ReadRecordData(reader);
						if (this.recordData[0] == 0 && this.recordData[1] == 0)
						{
							this.cells.GetPageSetup().CenterHorizontally = false;
							break;
						}
						this.cells.GetPageSetup().CenterHorizontally = true;
						break;
					case 132:
						this.ReadRecordData(reader);
						if (this.recordData[0] == 0 && this.recordData[1] == 0)
						{
							this.cells.GetPageSetup().CenterVertically = false;
							break;
						}
						this.cells.GetPageSetup().CenterVertically = true;
						break;
					case 144:
						this.ReadRecordData(reader);
						// The sort record is kept only as raw bytes.
						this.currentSheet.SetSortRecord(new DrawingRecords.BinaryDataRecord());
						this.currentSheet.GetSortRecord().SetData(this.recordData);
						break;
					case 153:
						this.ReadRecordData(reader);
						ushort standardWidth = BitConverter.ToUInt16(this.recordData, 0);
						double width;
						// With padding p, a stored width below 256 + p is divided by 256 + p;
						// otherwise p is subtracted and the result is divided by 256. With p = 20,
						// a stored 512 gives 492 / 256 ≈ 1.92, and 200 gives 200 / 276 ≈ 0.72.
						if (256 + this.worksheets.GetWidthPadding() > (int)standardWidth)
						{
							width = standardWidth / (double)(256 + this.worksheets.GetWidthPadding());
						}
						else
						{
							width = (standardWidth - this.worksheets.GetWidthPadding()) / 256.0;
						}
						if (width < 0.0)
						{
							width = 0.0;
						}
						this.cells.SetStandardWidth(width);
						break;
					case 155:
						// Id 155 is passed over by skipping only its two length bytes.
						reader.SeekFromCurrent(2);
						break;
					case 157:
						this.ReadRecordData(reader);
						// The filter range comes from a sheet-local name lookup; the record's own
						// bytes are read but not used.
						Aspose.Cells.Name filterName = this.worksheets.Names.FindLocalName(Resources2.FeatureFlags.GetString(376498), this.currentSheet.Index);
						if (filterName != null)
						{
							this.currentSheet.AutoFilter.SetRangeFromName(filterName);
						}
						break;
					case 158:
						this.ReadAutoFilterColumn(reader, this.currentSheet.AutoFilter);
						break;
					case 160:
						this.ReadRecordData(reader);
						hasZoom = true;
						ushort zoomNumerator = BitConverter.ToUInt16(this.recordData, 0);
						ushort zoomDenominator = BitConverter.ToUInt16(this.recordData, 2);
						// Integer division: a ratio of 3/4 gives 75, and 1/3 gives 33.
						this.currentSheet.Zoom = (int)(zoomNumerator * 100 / zoomDenominator);
						break;
					case 161:
						this.ReadRecordData(reader);
						// Only the first setup record on a sheet is loaded; any later ones are
						// read and ignored.
						if (!this.cells.GetPageSetup().IsSetupLoaded())
						{
							this.cells.GetPageSetup().LoadSetupRecord(this.recordData);
							this.cells.GetPageSetup().SetSetupLoaded(true);
						}
						// Reads the next id ahead. If it is 2204, the header and footer record is
						// read now; otherwise the reader steps back two bytes.
						this.recordId = reader.ReadUInt16(this.headerBuffer);
						if (this.recordId == 2204)
						{
							this.ReadPageHeaderFooter(this.cells.GetPageSetup(), reader, null);
							break;
						}
						reader.SeekFromCurrent(-2);
						break;
					case 176:
						this.ProcessSheetRecord(reader);
						break;
					case 189:
						this.ReadRkNumberRow(reader);
						break;
					case 190:
						this.ReadRowDifferences(reader, columnStyles);
						break;
					case 215:
						// Only marks the workbook; the record body is skipped.
						this.worksheets.GetWorkbook().MarkCellIndexPresent();
						this.recordLength = reader.ReadUInt16(this.headerBuffer);
						reader.SeekFromCurrent((int)this.recordLength);
						break;
					case 221:
						this.ReadRecordData(reader);
						this.currentSheet.Protection.AllowEditingScenario = (this.recordData[0] == 0);
						break;
					case 229:
						this.ReadCellAreas(reader);
						break;
					case 233:
						this.ReadSheetRecordGroup(reader);
						break;
					case 236:
						SpreadsheetDrawingImport.DrawingLoader drawingLoader = new SpreadsheetDrawingImport.DrawingLoader(this, reader, this.worksheets, this.currentSheet, this.currentSheet);
						drawingLoader.ReadDrawingObjects();
						break;
					case 253:
						this.ReadCellNote(reader);
						break;
					case 426:
						this.ReadRecordGroup(reader);
						break;
					case 429:
						this.ReadContinuedRecords(reader);
						break;
					case 432:
						this.ReadConditionalFormattingHeader(reader);
						break;
					case 434:
						this.ReadRecordData(reader);
						this.currentSheet.Validations.ReadHeader(this.recordData);
						// The count sits at offset 14 of the header. For each item, the two-byte
						// id of the following record is skipped without being checked, then the
						// record is read, and a null result is dropped.
						int validationCount = BitConverter.ToInt32(this.recordData, 14);
						for (int n = 0; n < validationCount; n++)
						{
							reader.SeekFromCurrent(2);
							this.ReadRecordData(reader);
							DataValidationReader validationReader = new DataValidationReader(this.currentSheet);
							Validation validation = validationReader.Read(this.recordData);
							if (validation != null)
							{
								this.currentSheet.Validations.AddValidation(validation);
							}
						}
						break;
					case 440:
						this.ReadHyperlink(reader);
						break;
					case 442:
						this.ReadWorksheetName(reader);
						break;
					case 513:
						this.ReadBlankCell(reader);
						break;
					case 515:
						this.ReadNumberCell(reader);
						break;
					case 516:
						this.ReadStringCell(reader);
						break;
					case 517:
						this.ReadBoolErrorCell(reader);
						break;
					case 520:
						this.ReadRowInfo(reader);
						break;
					case 549:
						this.ReadSheetProperty(reader);
						break;
					case 574:
						this.ReadSheetView2(reader);
						break;
					case 638:
						this.ReadRkNumberCell(reader);
						break;
					case 1048:
						this.ReadCustomProperty(reader);
						break;
					case 2146:
						this.ReadSheetExtension(reader);
						break;
					case 2150:
						this.ReadHeaderFooterPicture(reader, this.currentSheet.PageSetup);
						break;
					case 2151:
						this.ReadRecordData(reader);
						// Byte 12 selects the kind of feature. Only kind 2 is loaded here; other
						// kinds are ignored.
						if (this.recordData[12] == 2)
						{
							this.currentSheet.Protection.LoadEnhancedProtection(this.recordData);
						}
						break;
					case 2152:
						this.ReadRecordData(reader);
						// Kind 2 holds protected ranges and kind 3 holds error check options; any
						// other kind is ignored.
						if (this.recordData[12] == 2)
						{
							this.ReadProtectedRanges();
							break;
						}
						if (this.recordData[12] == 3)
						{
							this.ReadErrorCheckOptions();
						}
						break;
					case 2161:
						this.ReadRecordData(reader);
						if (this.recordData[12] == 5)
						{
							// Keeps the largest table id seen across sheets. For example, 3 then 7
							// gives 7, and a later 4 leaves it at 7.
							int maxTableId = BitConverter.ToInt32(this.recordData, 23);
							if (maxTableId > this.worksheets.MaxTableId)
							{
								this.worksheets.MaxTableId = maxTableId;
							}
							this.ReadRecords(reader);
							break;
						}
						if (this.currentSheet.GetUnparsedRecords() == null)
						{
							this.currentSheet.SetUnparsedRecords(new ArrayList());
						}
						// Rebuilds the record with its four header bytes, the id and then the
						// length, ahead of the body. A length of 30 gives a 34-byte array, which
						// is kept as read.
						byte[] unparsedRecord = new byte[this.recordLength + 4];
						Array.Copy(BitConverter.GetBytes(this.recordId), 0, unparsedRecord, 0, 2);
						Array.Copy(BitConverter.GetBytes(this.recordLength), 0, unparsedRecord, 2, 2);
						Array.Copy(this.recordData, 0, unparsedRecord, 4, this.recordData.Length);
						this.currentSheet.GetUnparsedRecords().Add(unparsedRecord);
						break;
					case 2162:
						this.ReadListObject2(reader);
						break;
					case 2165:
						// The list is created on first use; id 2150 follows the same rule.
						if (this.currentSheet.GetUnparsedRecords() == null)
						{
							this.currentSheet.SetUnparsedRecords(new ArrayList());
						}
						this.AppendRecordData(reader, this.recordId);
						this.currentSheet.GetUnparsedRecords().Add(this.recordData);
						break;
					case 2167:
						this.ReadListObject(reader);
						break;
					case 2169:
						this.ReadConditionalFormatting(reader);
						break;
					case 2171:
						this.ReadConditionalFormattingRecord(reader);
						break;
					case 2174:
						this.ReadAutoFilterMultipleFilters(reader, this.currentSheet.AutoFilter);
						break;
					case 2187:
						this.ReadSheetView(reader);
						break;
					case 2197:
						this.ReadRecordData(reader);
						DataSorter sorter = null;
						// The sort type is bits 3 to 5 of byte 12, so a byte of 16 gives type 2.
						// Only type 2 targets the auto filter's sorter, and other types are read
						// and skipped.
						int sortType = this.recordData[12] >> 3 & 7;
						if (sortType == 2)
						{
							sorter = this.currentSheet.AutoFilter.Sorter;
						}
						if (sorter != null)
						{
							this.ReadSortData(sorter, reader);
						}
						break;
					default:
						// Skips the bodies of unhandled records by their length, keeping the
						// stream aligned.
						this.recordLength = reader.ReadUInt16(this.headerBuffer);
						reader.SeekFromCurrent((int)this.recordLength);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Reads the header and footer picture records of a sheet (the record and the ones that
		/// continue it) and keeps them with the sheet's records that are kept as read.
		/// </summary>
		private void ReadHeaderFooterPicture(MemoryReader reader, PageSetup pageSetup)
		{
			// Created on first use so that sheets without these records keep a null list.
			if (this.currentSheet.GetUnparsedRecords() == null)
			{
				this.currentSheet.SetUnparsedRecords(new ArrayList());
			}
			// Keeps every consecutive record with id 2150. At the first different id, the reader
			// steps back two bytes for the main loop.
			while (true)
			{
				this.AppendRecordData(reader, this.recordId);
				this.currentSheet.GetUnparsedRecords().Add(this.recordData);
				this.recordId = reader.ReadUInt16(this.headerBuffer);
				if (this.recordId != 2150)
				{
					reader.SeekFromCurrent(-2);
					return;
				}
			}
		}

		/// <summary>
		/// Reads the sort data record of the sheet's auto filter into the sorter: the direction and
		/// one criterion per sort condition (its column, or row when sorting left to right, and
		/// its order).
		/// </summary>
		private void ReadSortData(DataSorter sorter, MemoryReader reader)
		{
			// Bit 0 of the word at offset 12 selects left-to-right sorting. This must be set
			// before the loop, because each criterion's index depends on it.
			int flags = BitConverter.ToUInt16(this.recordData, 12);
			sorter.SortLeftToRight = (flags & 1) != 0;
			// The condition count is at offset 22, and the conditions start at offset 30, each
			// with an 18-byte fixed part.
			int count = BitConverter.ToInt32(this.recordData, 22);
			int offset = 30;
			// Stops early when a fixed part would run past the record's length, so a short record
			// yields fewer criteria than the count.
			for (int i = 0; i < count && offset + 18 <= this.recordLength; i++)
			{
				int conditionFlags = BitConverter.ToUInt16(this.recordData, offset);
				Sorting.SortCriterion criterion = new Sorting.SortCriterion(sorter);
				criterion.SetColumnIndex(sorter.SortLeftToRight ? BitConverter.ToUInt16(this.recordData, offset + 2) : BitConverter.ToUInt16(this.recordData, offset + 6));
				criterion.SetSortOrder((conditionFlags & 1) != 0 ? SortOrder.Descending : SortOrder.Ascending);
				sorter.GetCriteria().Add(criterion);
				// The four bytes at offset 14 give a string length. If it is non-zero, the string
				// is skipped: one flag byte, then two bytes per character when bit 0 is set, else
				// one byte each. A length of 5 skips 11 or 6 bytes.
				int length = BitConverter.ToInt32(this.recordData, offset + 14);
				offset += 18;
				if (length > 0)
				{
					offset += 1 + ((this.recordData[offset] & 1) != 0 ? length * 2 : length);
				}
			}
		}

		/// <summary>
		/// Walks a shape collection, including the shapes inside each chart through recursion.
		/// </summary>
		private void FixShapePlacements(XLS.Drawing.ShapeCollection shapes)
		{
			if (shapes != null && shapes.Count > 0)
			{
				int count = shapes.Count;
				for (int i = 0; i < count; i++)
				{
					Shape shape = shapes[i];
					// Only anchors whose placement differs from MoveAndSize override the shape's
					// placement; others keep what the shape already has.
					if (shape.GetObjectRecord().GetAnchor().AnchorPlacement != PlacementType.MoveAndSize)
					{
						shape.Placement = shape.GetObjectRecord().GetAnchor().AnchorPlacement;
					}
					if (shape.MsoDrawingType == MsoDrawingType.Chart)
					{
						Chart chart = ((ChartShape)shape).GetChart();
						this.FixShapePlacements(chart.GetShapes());
					}
				}
			}
		}

		/// <summary>
		/// Runs once, when the sheet's records are finished. Without a stored zoom, normal and page
		/// break preview views get 100, and any other view keeps its current zoom.
		/// </summary>
		private void ApplyViewSettings(bool hasZoom)
		{
			this.FixShapePlacements(this.currentSheet.GetShapes());
			if (!hasZoom)
			{
				switch (this.currentSheet.ViewType)
				{
				case ViewType.NormalView:
					this.currentSheet.Zoom = 100;
					break;
				case ViewType.PageBreakPreview:
					this.currentSheet.Zoom = 100;
					break;
				}
			}
		}

		private void ReadSheetView(MemoryReader reader)
		{
			this.ReadRecordData(reader);
			// Slot 2 of the zoom scales is set from offset 12 only when the array already exists.
			if (this.currentSheet.GetZoomScales() != null)
			{
				this.currentSheet.GetZoomScales()[2] = BitConverter.ToUInt16(this.recordData, 12);
			}
			// Bit 0 of byte 14 can only switch to page layout view; when it is clear, the view
			// type is left unchanged. Bit 1 sets ruler visibility either way.
			if ((this.recordData[14] & 1) != 0)
			{
				this.currentSheet.ViewType = ViewType.PageLayoutView;
			}
			this.currentSheet.IsRulerVisible = ((this.recordData[14] & 2) != 0);
		}

		private void ReadErrorCheckOptions()
		{
			// Reads only when this flag is on, and then adds one option per record.
			if (Resources2.FeatureFlags.IsEnabled(16724))
			{
				int index = this.currentSheet.ErrorCheckOptions.Add();
				ErrorCheckOption errorCheckOption = this.currentSheet.ErrorCheckOptions[index];
				int offset = 19;
				// The area count is at offset 19 and the areas start 8 bytes later, at 27. Each
				// area takes 8 bytes, with rows read unsigned and columns signed. The option flags
				// follow the last area, so two areas put them at offset 43.
				int areaCount = (int)BitConverter.ToUInt16(this.recordData, 19);
				offset = 19 + 8;
				for (int j = 0; j < areaCount; j++)
				{
					CellArea area = default(CellArea);
					area.StartRow = BitConverter.ToUInt16(this.recordData, offset);
					area.EndRow = BitConverter.ToUInt16(this.recordData, offset + 2);
					area.StartColumn = BitConverter.ToInt16(this.recordData, offset + 4);
					area.EndColumn = BitConverter.ToInt16(this.recordData, offset + 6);
					errorCheckOption.AddRange(area);
					offset += 8;
				}
				errorCheckOption.OptionFlags = BitConverter.ToInt32(this.recordData, offset);
			}
		}

		private void ReadProtectedRanges()
		{
			// When this flag is on, protected ranges are not read at all.
			if (Resources2.FeatureFlags.IsEnabled(16728))
			{
				return;
			}
			ProtectedRange protectedRange = new ProtectedRange(this.currentSheet.AllowEditRanges);
			int offset = 19;
			// The area layout matches ReadErrorCheckOptions, but all four fields are read
			// unsigned.
			int areaCount = (int)BitConverter.ToUInt16(this.recordData, 19);
			offset = 19 + 8;
			for (int j = 0; j < areaCount; j++)
			{
				CellArea area = default(CellArea);
				area.StartRow = BitConverter.ToUInt16(this.recordData, offset);
				area.EndRow = BitConverter.ToUInt16(this.recordData, offset + 2);
				area.StartColumn = BitConverter.ToUInt16(this.recordData, offset + 4);
				area.EndColumn = BitConverter.ToUInt16(this.recordData, offset + 6);
				protectedRange.AddArea(area);
				offset += 8;
			}
			// Bit 0 of the word after the areas tells whether a security descriptor follows the
			// name.
			bool hasSecurityDescriptor = (this.recordData[offset] & 1) != 0;
			offset += 4;
			// A record too short to hold the password field ends the read here, and the range is
			// not added.
			if (offset + 4 > (int)this.recordLength)
			{
				return;
			}
			// Only two bytes of the four-byte password field are used; the name string starts
			// after the full field.
			protectedRange.SetPasswordHash(BitConverter.ToUInt16(this.recordData, offset));
			offset += 4;
			protectedRange.Name = ReadBiffString(this.recordData, ref offset);
			if (hasSecurityDescriptor)
			{
				int descriptorLength = BitConverter.ToInt32(this.recordData, offset);
				// The descriptor is kept only if its four-byte length prefix plus its body fit in
				// the buffer, checked in long arithmetic so a large length cannot overflow. A
				// length of 20 at offset 60 needs at least 84 bytes. The prefix is copied along
				// with the body.
				if (descriptorLength >= 0 && (long)offset + 4L + (long)descriptorLength <= (long)this.recordData.Length)
				{
					protectedRange.SecurityDescriptor = new byte[descriptorLength + 4];
					Array.Copy(this.recordData, offset, protectedRange.SecurityDescriptor, 0, descriptorLength + 4);
				}
			}
			this.currentSheet.AllowEditRanges.AddProtectedRange(protectedRange);
		}

		/// <summary>
		/// Applies one table feature record to the table whose id it names. Records for unknown
		/// tables are read and ignored.
		/// </summary>
		private void ReadListObject(MemoryReader reader)
		{
			if (Resources2.FeatureFlags.IsEnabled(16732))
			{
				return;
			}
			this.ReadRecordData(reader);
			int featureType = (int)BitConverter.ToInt16(this.recordData, 12);
			int tableId = BitConverter.ToInt32(this.recordData, 14);
			Aspose.Cells.Tables.ListObject listObject = this.currentSheet.ListObjects.FindById(tableId);
			if (listObject == null)
			{
				return;
			}
			int offset = 18;
			if (featureType == 0)
			{
				// Three style block sizes are stored at offsets 18, 26 and 34. The blocks
				// themselves start at 54 and are read in this order: header, data, totals. Each
				// block is read only when its size is non-zero, and each read returns the offset
				// of the next block.
				int headerStyleSize = BitConverter.ToInt32(this.recordData, 18);
				int dataStyleSize = BitConverter.ToInt32(this.recordData, 26);
				int totalsStyleSize = BitConverter.ToInt32(this.recordData, 34);
				offset = 54;
				if (headerStyleSize != 0)
				{
					offset = this.ReadStyleBlock(offset, listObject.GetHeaderRowStyle(), headerStyleSize);
				}
				if (dataStyleSize != 0)
				{
					offset = this.ReadStyleBlock(offset, listObject.GetDataStyle(), dataStyleSize);
				}
				if (totalsStyleSize != 0)
				{
					offset = this.ReadStyleBlock(offset, listObject.GetTotalsRowStyle(), totalsStyleSize);
					return;
				}
				return;
			}
			else if (featureType == 1)
			{
				// Each of the four low bits of this byte turns on one style option. The table
				// style name starts two bytes later, at offset 20.
				byte options = this.recordData[18];
				listObject.ShowTableStyleFirstColumn = ((options & 1) != 0);
				listObject.ShowTableStyleLastColumn = ((options & 2) != 0);
				listObject.ShowTableStyleRowStripes = ((options & 4) != 0);
				listObject.ShowTableStyleColumnStripes = ((options & 8) != 0);
				offset += 2;
				listObject.TableStyleName = ReadBiffString(this.recordData, ref offset);
				return;
			}
			else
			{
				if (featureType != 2)
				{
					return;
				}
				// The display name and the comment are stored back to back from offset 18, each
				// read moving the offset past the string.
				listObject.DisplayName = ReadBiffString(this.recordData, ref offset);
				listObject.SetComment(ReadBiffString(this.recordData, ref offset));
				return;
			}
		}
	}
}
