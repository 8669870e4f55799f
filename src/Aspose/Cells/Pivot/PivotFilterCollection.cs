using System.Collections;

namespace Aspose.Cells.Pivot
{
	/// <summary>
	/// The filters of a pivot table.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PivotFilterCollection : CollectionBase
	{
	}
}
