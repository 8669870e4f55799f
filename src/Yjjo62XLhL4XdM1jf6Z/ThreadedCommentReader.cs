namespace Yjjo62XLhL4XdM1jf6Z
{
	/// <summary>
	/// Reads the threaded comments of a sheet.
	/// </summary>
	internal class ThreadedCommentReader
	{
		internal ThreadedCommentReader(WorkbookLoading3.WorkbookLoader loader)
		{
		}
	}
}
