using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	/// <summary>
	/// Says which parts of a style are applied to a range.
	/// </summary>
	[ComVisible(true)]
	public class StyleFlag
	{
	}
}
