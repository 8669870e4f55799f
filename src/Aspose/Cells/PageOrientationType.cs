using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	/// <summary>
	/// The orientation of printed pages.
	/// </summary>
	[ComVisible(true)]
	public enum PageOrientationType
	{
		Portrait,
		Landscape
	}
}
