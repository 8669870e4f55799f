namespace WorkbookStateHost
{
	/// <summary>
	/// The state shared by the loaders while one workbook is imported.
	/// </summary>
	internal static class ImportState2
	{
	}
}
