namespace Aspose.Cells.Pivot
{
	/// <summary>
	/// A filter of a pivot field.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PivotFilter
	{
		internal PivotFilter(Worksheet worksheet)
		{
		}
	}
}
