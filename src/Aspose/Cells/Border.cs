namespace Aspose.Cells
{
	/// <summary>
	/// One border of a cell style: its line style and colour.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Border
	{
	}
}
