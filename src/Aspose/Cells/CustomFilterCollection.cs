using System.Collections;

namespace Aspose.Cells
{
	/// <summary>
	/// The custom filters of a filter column, joined by and or by or.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CustomFilterCollection : CollectionBase
	{
	}
}
