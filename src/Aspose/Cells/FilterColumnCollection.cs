using System.Collections;

namespace Aspose.Cells
{
	/// <summary>
	/// The filtered columns of an autofilter.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class FilterColumnCollection : CollectionBase
	{
	}
}
