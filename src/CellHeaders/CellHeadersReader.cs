namespace CellHeaders
{
	/// <summary>
	/// Reads the cell headers part of a sheet.
	/// </summary>
	internal class CellHeadersReader
	{
		internal CellHeadersReader(WorkbookExport4.WorksheetRegistry registry, string path)
		{
		}
	}
}
