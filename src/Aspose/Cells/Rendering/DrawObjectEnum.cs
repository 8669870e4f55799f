using System.Runtime.InteropServices;

namespace Aspose.Cells.Rendering
{
	/// <summary>
	/// What a draw object is: a cell or an image.
	/// </summary>
	[ComVisible(true)]
	public enum DrawObjectEnum
	{
		Cell,
		Image
	}
}
