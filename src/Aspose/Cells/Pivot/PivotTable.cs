namespace Aspose.Cells.Pivot
{
	/// <summary>
	/// A pivot table of a worksheet: its fields, layout, format rules and filters.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PivotTable
	{
		internal PivotTable(PivotTableCollection parent)
		{
		}
	}
}
