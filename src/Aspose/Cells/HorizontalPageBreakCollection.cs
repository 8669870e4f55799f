using System.Collections;

namespace Aspose.Cells
{
	/// <summary>
	/// The horizontal page breaks of a worksheet.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class HorizontalPageBreakCollection : CollectionBase
	{
	}
}
