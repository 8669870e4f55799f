using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	[ComVisible(true)]
	public enum PrintErrorsType
	{
		PrintErrorsDisplayed,
		PrintErrorsBlank,
		PrintErrorsDash,
		PrintErrorsNA
	}
}
