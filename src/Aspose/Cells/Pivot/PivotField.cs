namespace Aspose.Cells.Pivot
{
	/// <summary>
	/// A field of a pivot table, placed on the row, column, page or data axis.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PivotField
	{
		internal PivotField()
		{
		}

		internal PivotField(PivotFieldCollection fields)
		{
		}

		/// <summary>
		/// The data field that stands for all data fields on the row or column axis.
		/// </summary>
		internal PivotField(PivotTable table, PivotFieldCollection dataFields)
		{
		}
	}
}
