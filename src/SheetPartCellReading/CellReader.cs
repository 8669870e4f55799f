namespace SheetPartCellReading
{
	/// <summary>
	/// Reads the cells of a sheet part into the workbook store.
	/// </summary>
	internal class CellReader
	{
		private WorkbookData.WorkbookStore store;

		internal CellReader(WorkbookData.WorkbookStore store)
		{
			this.store = store;
		}

		/// <summary>
		/// The first pass over a table of the content part: the table becomes a new sheet of the
		/// workbook, whose format (the sheet and its standard column width) joins the store's
		/// rows for the second pass, which reads the table's columns and rows. The element is
		/// passed over. (The sheet keeps its default name: the table's name attribute is read
		/// under a hidden name.)
		/// </summary>
		internal void K5S1S1ghD(System.Xml.XmlTextReader reader)
		{
			Aspose.Cells.Worksheet sheet = this.store.Workbook.Worksheets[this.store.Workbook.Worksheets.Add()];
			double width = sheet.Cells.Columns.GetStandardWidthInCharacters();
			this.store.Rows.Add(new SheetPartFormats.CellFormat(sheet, width));
			reader.Skip();
		}
	}
}
