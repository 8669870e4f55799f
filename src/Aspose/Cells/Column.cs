namespace Aspose.Cells
{
	/// <summary>
	/// One column of a sheet's cells, with its width and style.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Column
	{
	}
}
