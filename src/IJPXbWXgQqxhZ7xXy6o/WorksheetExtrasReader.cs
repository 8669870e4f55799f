namespace IJPXbWXgQqxhZ7xXy6o
{
	/// <summary>
	/// Reads the parts that a sheet keeps beside its cells.
	/// </summary>
	internal class WorksheetExtrasReader
	{
		internal WorksheetExtrasReader(WorkbookLoading3.WorkbookLoader loader)
		{
		}
	}
}
