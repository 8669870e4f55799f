using System.Collections;

namespace Aspose.Cells.Pivot
{
	/// <summary>
	/// The items of a pivot field.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PivotItemCollection : CollectionBase
	{
	}
}
