using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	/// <summary>
	/// Where the comments of a sheet are printed.
	/// </summary>
	[ComVisible(true)]
	public enum PrintCommentsType
	{
		PrintInPlace,
		PrintNoComments,
		PrintSheetEnd
	}
}
