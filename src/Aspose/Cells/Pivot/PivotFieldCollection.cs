using System.Collections;

namespace Aspose.Cells.Pivot
{
	/// <summary>
	/// The fields of a pivot table or of one of its axes.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PivotFieldCollection : CollectionBase
	{
	}
}
