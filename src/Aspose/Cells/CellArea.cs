namespace Aspose.Cells
{
	/// <summary>
	/// A rectangular block of cells, given by its first and last row and column.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct CellArea
	{
	}
}
