namespace uAUBjXNZ7gMMANIiLpxm
{
	/// <summary>
	/// A run of columns of one HTML row that is written as one table cell.
	/// </summary>
	internal class CellSpan
	{
		internal CellSpan(SheetHtmlExport.SheetRowRenderer row)
		{
		}
	}
}
