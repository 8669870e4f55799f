using System.Collections;

namespace Aspose.Cells
{
	/// <summary>
	/// The vertical page breaks of a worksheet.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class VerticalPageBreakCollection : CollectionBase
	{
	}
}
