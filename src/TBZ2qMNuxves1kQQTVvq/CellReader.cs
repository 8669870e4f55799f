namespace TBZ2qMNuxves1kQQTVvq
{
	/// <summary>
	/// Reads the cells of a sheet part into the workbook store.
	/// </summary>
	internal class CellReader
	{
		internal CellReader(WorkbookData.WorkbookStore store)
		{
		}
	}
}
