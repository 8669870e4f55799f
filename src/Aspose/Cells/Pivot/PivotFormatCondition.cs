namespace Aspose.Cells.Pivot
{
	/// <summary>
	/// A conditional format of a pivot table.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PivotFormatCondition
	{
	}
}
