namespace Aspose.Cells
{
	/// <summary>
	/// Supplies the cells of a sheet one at a time while a workbook is saved.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface LightCellsDataProvider
	{
		/// <summary>
		/// Whether the string of the current cell goes into the shared string table.
		/// </summary>
		bool IsGatherString();

		/// <summary>
		/// The index of the next row to save, in rising order; a negative index ends the sheet.
		/// </summary>
		int NextRow();

		/// <summary>
		/// Called with the row that NextRow chose before its cells are asked for.
		/// </summary>
		void StartRow(Row row);

		/// <summary>
		/// The column of the next cell of the current row, in rising order; a negative index ends
		/// the row.
		/// </summary>
		int NextCell();

		/// <summary>
		/// Called with the cell that NextCell chose, for the provider to fill.
		/// </summary>
		void StartCell(Cell cell);
	}
}
