using System.Collections;

namespace Aspose.Cells
{
	/// <summary>
	/// The worksheets of a workbook, in tab order.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class WorksheetCollection : CollectionBase
	{
	}
}
