using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	/// <summary>
	/// The page setup of a worksheet: paper, orientation, margins, headers and footers, print
	/// areas and what is printed.
	/// </summary>
	[ComVisible(true)]
	public class PageSetup
	{
	}
}
