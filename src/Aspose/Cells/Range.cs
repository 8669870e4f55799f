namespace Aspose.Cells
{
	/// <summary>
	/// A block of cells of a worksheet.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Range
	{
		internal Range(int firstRow, int firstColumn, int rowCount, int columnCount, Cells cells)
		{
		}
	}
}
