using System.Collections;

namespace Aspose.Cells.Pivot
{
	/// <summary>
	/// The conditional formats of a pivot table.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PivotFormatConditionCollection : CollectionBase
	{
	}
}
