using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	/// <summary>
	/// Which pages are printed or rendered: all of them, or only those with content or with
	/// content other than styles.
	/// </summary>
	[ComVisible(true)]
	public enum PrintingPageType
	{
		Default,
		IgnoreBlank,
		IgnoreStyle
	}
}
