using System;
using System.Collections;
using System.IO;
using Aspose.Cells;
using BinaryPartRecords;

namespace WorkbookFiles.Export
{
	/// <summary>
	/// Writes a sheet part of a binary package: a worksheet's settings, views, columns, rows and
	/// cells, filter, merged areas, conditional formats, validations, hyperlinks, page settings
	/// and parts, or a chart sheet's settings, view, protection, header and footer and drawing,
	/// in the record order of the binary format.
	/// </summary>
	internal class WorksheetExporter
	{
		private PackageSheetParts.PackageSheetPart part;
		private Worksheet sheet;
		private MemoryStream stream;
		private BinaryPartWriting.ChunkSerializer serializer;
		private Hashtable styleIds;

		internal WorksheetExporter(BinaryPartWriting.ChunkSerializer serializer, PackageSheetParts.PackageSheetPart part)
		{
			this.serializer = serializer;
			this.part = part;
			sheet = part.Sheet;
			styleIds = part.DH6604WKh.PartWriter.xfIndexByStyle;
			stream = new MemoryStream();
		}

		internal void Save(string path, Packaging.PackageArchive archive)
		{
			Write(new RecordBase(129));
			if (sheet.Type == SheetType.Chart)
				WriteChartSheet();
			else
				WriteWorksheet();
			Write(new RecordBase(130));
			BinaryPartWriting.ChunkSerializer.Z1pUpi1uS(path, stream, archive);
			stream.Close();
			stream = null;
		}

		private void Write(RecordBase record)
		{
			record.O2WNIQFKr(stream);
		}

		private void WriteWorksheet()
		{
			Biff.Records.WorksheetProperties.WorksheetPropertiesRecord properties = new Biff.Records.WorksheetProperties.WorksheetPropertiesRecord();
			properties.BuildPropertiesData(sheet);
			Write(properties);
			WriteViews();
			WriteColumns();
			WriteSheetData();
			if (sheet.AutoFilter != null && sheet.AutoFilter.Range != null)
				AutoFilterRecordWriting.AutoFilterWriter.XMjKJ1ysn(sheet.AutoFilter, stream);
			WriteMergedAreas();
			foreach (FormatConditionCollection conditions in sheet.ConditionalFormattings)
				WriteConditions(conditions);
			WriteValidations();
			foreach (Hyperlink link in sheet.Hyperlinks)
			{
				int kind = link.cfv(sheet.Workbook.Worksheets);
				App.Hyperlinks.HyperlinkWriter hyperlink = new App.Hyperlinks.HyperlinkWriter();
				hyperlink.WriteHyperlink(new SheetHyperlinkWriting.WrittenHyperlink(link, kind == 2 ? null : FindRelationship(link.Address), kind));
				Write(hyperlink);
			}
			WriteHeaderFooter(sheet.PageSetup);
			if (sheet.HorizontalPageBreaks.Count > 0)
			{
				Write(new App.Records.HorizontalPageBreaks.HorizontalPageBreaksRecord(sheet));
				foreach (HorizontalPageBreak pageBreak in sheet.HorizontalPageBreaks)
					WriteBreak(pageBreak.Row, pageBreak.StartColumn, pageBreak.EndColumn);
				Write(new RecordBase(393));
			}
			if (sheet.VerticalPageBreaks.Count > 0)
			{
				Write(new App.Records.VerticalPageBreaks.VerticalPageBreaksRecord(sheet));
				foreach (VerticalPageBreak pageBreak in sheet.VerticalPageBreaks)
					WriteBreak(pageBreak.Column, pageBreak.StartRow, pageBreak.EndRow);
				Write(new RecordBase(395));
			}
			WriteDrawing();
			string legacyDrawing = FindRelationship(part.CommentVml.Content == null ? null : part.CommentVml.BXp606pKd);
			if (legacyDrawing != null)
				Write(new App.Compact.CompactStringRecord(legacyDrawing));
			string headerDrawing = FindRelationship(part.HeaderVml.Content == null ? null : part.HeaderVml.BXp606pKd);
			if (headerDrawing != null)
				Write(new App.Prefixed.LongStringRecord(headerDrawing));
			if (part.d2DOHeZBC.Count > 0)
			{
				Write(new RecordBase(660, part.d2DOHeZBC.Count));
				foreach (DictionaryEntry table in part.d2DOHeZBC)
					Write(new Biff.Records.PrefixedString.PrefixedStringRecord((string)table.Value));
				Write(new RecordBase(662));
			}
		}

		/// <summary>
		/// The view of the sheet, as the reader of a sheet's settings reads it back (its flags,
		/// with the default grid colour, its kind at 2 and its zoom at 18), then its panes and the
		/// selections of its panes.
		/// </summary>
		private void WriteViews()
		{
			Write(new RecordBase(133));
			RecordBase view = new RecordBase(137);
			byte[] data = new byte[30];
			data[0] = (byte)((sheet.IsGridlinesVisible ? 4 : 0) | (sheet.IsRowColumnHeadersVisible ? 8 : 0) | (sheet.DisplayZeros ? 0x10 : 0)
				| (sheet.DisplayRightToLeft ? 0x20 : 0) | (sheet.IsSelected ? 0x40 : 0));
			data[1] = 2;
			Array.Copy(BitConverter.GetBytes(sheet.IsPageBreakPreview ? 1 : 0), 0, data, 2, 4);
			data[14] = 64;
			Array.Copy(BitConverter.GetBytes((ushort)sheet.Zoom), 0, data, 18, 2);
			view.Data = data;
			Write(view);
			App.Panes.PanesWriter panes = new App.Panes.PanesWriter();
			panes.WritePanes(sheet);
			Write(panes);
			if (sheet.GetAnchorEntries() != null)
			{
				foreach (Biff.Selections.PaneSelection selection in sheet.GetAnchorEntries())
				{
					App.ValidationRecords.ValidationRecord record = new App.ValidationRecords.ValidationRecord();
					record.Serialize(selection);
					Write(record);
				}
			}
			Write(new RecordBase(138));
			Write(new RecordBase(134));
		}

		private void WriteColumns()
		{
			ColumnCollection columns = sheet.Cells.Columns;
			if (columns.Count == 0)
				return;
			Write(new RecordBase(390));
			int widthPadding = sheet.Workbook.Worksheets.GetWidthPadding();
			foreach (Column column in columns)
			{
				Biff.Records.ColumnInfo.ColumnInfoRecord record = new Biff.Records.ColumnInfo.ColumnInfoRecord();
				record.BuildColumnInfoData(column, column.Index, widthPadding, styleIds);
				Write(record);
			}
			Write(new RecordBase(391));
		}

		/// <summary>
		/// Each row with its cells; a cell in the column after the one before it is written
		/// without its column. An array or shared formula follows the formula cell that holds it.
		/// </summary>
		private void WriteSheetData()
		{
			Write(new RecordBase(145));
			foreach (Row row in sheet.Cells.Rows)
			{
				int count = row.GetCellCount();
				App.Rows.RowWriter rowRecord = new App.Rows.RowWriter();
				rowRecord.WriteRow(row, count == 0 ? 0 : row.GetCellByIndex(0).Column, count == 0 ? 0 : row.GetCellByIndex(count - 1).Column, styleIds);
				Write(rowRecord);
				int previous = -2;
				for (int i = 0; i < count; i++)
				{
					Cell cell = row.GetCellByIndex(i);
					WriteCell(cell, cell.Column != previous + 1);
					previous = cell.Column;
				}
			}
			Write(new RecordBase(146));
		}

		private void WriteCell(Cell cell, bool withColumn)
		{
			if (cell.IsFormula)
			{
				Biff.Records.FormulaCell.FormulaCellRecord formula = new Biff.Records.FormulaCell.FormulaCellRecord();
				formula.BuildFormulaCellData(cell, styleIds);
				Write(formula);
				ArrayFormulas.ArrayFormula shared = cell.GetArrayFormula();
				if (shared != null)
					Write(shared.IsArray() ? (RecordBase)new App.Records.Series.SeriesRecord(shared) : new App.Payloads.BinaryPayloadRecord(shared));
				return;
			}
			switch (cell.Type)
			{
				case CellValueType.IsBool:
					Biff.Records.BoolCell.BoolCellRecord boolRecord = new Biff.Records.BoolCell.BoolCellRecord();
					boolRecord.BuildBoolCellData(withColumn, cell, styleIds);
					Write(boolRecord);
					break;
				case CellValueType.IsError:
					Biff.Records.StringCell.StringCellRecord error = new Biff.Records.StringCell.StringCellRecord();
					error.BuildStringCellData(cell, styleIds);
					Write(error);
					break;
				case CellValueType.IsString:
					Biff.Records.CellValueId.CellValueIdRecord text = new Biff.Records.CellValueId.CellValueIdRecord();
					text.BuildCellValueIdData(withColumn, cell, styleIds);
					Write(text);
					break;
				case CellValueType.IsNull:
					Biff.Records.CellIndex.CellIndexRecord blank = new Biff.Records.CellIndex.CellIndexRecord();
					blank.BuildCellIndex(withColumn, cell, styleIds);
					Write(blank);
					break;
				default:
					Biff.Records.NumericCell.NumericCellRecord number = new Biff.Records.NumericCell.NumericCellRecord();
					number.BuildNumericCellData(withColumn, cell, styleIds);
					Write(number);
					break;
			}
		}

		private void WriteMergedAreas()
		{
			CellAreas.CellAreaCollection areas = sheet.Cells.GetMergedAreas();
			if (areas == null || areas.Count == 0)
				return;
			Write(new RecordBase(177, areas.Count));
			for (int i = 0; i < areas.Count; i++)
				Write(new App.CellAreas.CellAreaRecord(areas.GetArea(i)));
			Write(new RecordBase(178));
		}

		/// <summary>
		/// The rules of a range and their data bar, icon set or colour scale. The value objects
		/// of these (record 471) have no record class of their own and are not written.
		/// </summary>
		private void WriteConditions(FormatConditionCollection conditions)
		{
			App.Records.ConditionCollection.ConditionCollectionRecord range = new App.Records.ConditionCollection.ConditionCollectionRecord();
			range.SerializeConditions(conditions);
			Write(range);
			for (int i = 0; i < conditions.Count; i++)
			{
				FormatCondition condition = conditions[i];
				App.Records.FormatCondition.FormatConditionRecord rule = new App.Records.FormatCondition.FormatConditionRecord();
				rule.SerializeFormatCondition(condition);
				Write(rule);
				switch (condition.Type)
				{
					case FormatConditionType.DataBar:
						Write(new App.Records.DataBar.DataBarRecord(condition.DataBar));
						Write(new Colors.ColorRecord(condition.DataBar.GetBarColor(), sheet.Workbook));
						Write(new RecordBase(468));
						break;
					case FormatConditionType.IconSet:
						App.Records.IconSets.IconSetRecord icons = new App.Records.IconSets.IconSetRecord();
						icons.SerializeIconSet(condition.IconSet);
						Write(icons);
						Write(new RecordBase(466));
						break;
					case FormatConditionType.ColorScale:
						ColorScale scale = condition.ColorScale;
						Write(new RecordBase(469));
						Write(new Colors.ColorRecord(scale.MinCellColor, sheet.Workbook));
						if (scale.IsThreeColor())
							Write(new Colors.ColorRecord(scale.MidCellColor, sheet.Workbook));
						Write(new Colors.ColorRecord(scale.MaxCellColor, sheet.Workbook));
						Write(new RecordBase(470));
						break;
				}
				Write(new RecordBase(464));
			}
			Write(new RecordBase(462));
		}

		private void WriteValidations()
		{
			ValidationCollection validations = sheet.Validations;
			if (validations.Count == 0)
				return;
			Biff.Records.DataValidationCount.DataValidationCountRecord count = new Biff.Records.DataValidationCount.DataValidationCountRecord();
			count.BuildValidationCount(validations);
			Write(count);
			foreach (Validation validation in validations)
			{
				App.ValidationWriting.ValidationWriter record = new App.ValidationWriting.ValidationWriter();
				record.WriteValidation(validation);
				Write(record);
			}
			Write(new RecordBase(574));
		}

		private void WriteHeaderFooter(PageSetup pageSetup)
		{
			App.PageSetup.PageSetupWriter headerFooter = new App.PageSetup.PageSetupWriter();
			headerFooter.WriteHeaderFooter(pageSetup);
			Write(headerFooter);
			Write(new RecordBase(480));
		}

		// A manual page break: the row (or column) it comes before and the columns (or rows) it
		// spans.
		private void WriteBreak(int index, int first, int last)
		{
			RecordBase record = new RecordBase(396);
			byte[] data = new byte[20];
			Array.Copy(BitConverter.GetBytes(index), 0, data, 0, 4);
			Array.Copy(BitConverter.GetBytes(first), 0, data, 4, 4);
			Array.Copy(BitConverter.GetBytes(last), 0, data, 8, 4);
			data[12] = 1;
			record.Data = data;
			Write(record);
		}

		private string FindRelationship(string fileName)
		{
			return ChartSheetWriting.ChartSheetWriter.FindRelationship(part, fileName);
		}

		private void WriteDrawing()
		{
			string drawing = FindRelationship(part.Cl5XTMXnW == null ? null : part.Cl5XTMXnW.QKNi19bau);
			if (drawing != null)
				Write(new Text.TextRecord(drawing));
		}

		private void WriteChartSheet()
		{
			SheetProperties.SheetPropertiesRecord properties = new SheetProperties.SheetPropertiesRecord();
			properties.WriteSheetProperties(sheet);
			Write(properties);
			Write(new RecordBase(139));
			App.Records.SheetView.SheetViewRecord view = new App.Records.SheetView.SheetViewRecord();
			view.SerializeSheetView(sheet);
			Write(view);
			Write(new RecordBase(142));
			Write(new RecordBase(140));
			if (sheet.IsProtected)
				Write(new ProtectionRecords.ProtectionRecord(sheet.Protection));
			WriteHeaderFooter(sheet.Charts[0].PageSetup);
			WriteDrawing();
		}
	}
}
