namespace Aspose.Cells.Pivot
{
	/// <summary>
	/// An item of a pivot field.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PivotItem
	{
		internal PivotItem(PivotItemCollection items)
		{
		}
	}
}
