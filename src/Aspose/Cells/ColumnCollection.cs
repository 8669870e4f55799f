using System.Collections;

namespace Aspose.Cells
{
	/// <summary>
	/// The columns of a sheet's cells that hold settings of their own.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ColumnCollection : CollectionBase
	{
	}
}
