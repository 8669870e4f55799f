using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	/// <summary>
	/// The font of a run of characters in a cell, a comment or a shape text.
	/// </summary>
	[ComVisible(true)]
	public class FontSetting
	{
		internal FontSetting(int startIndex, int length, WorksheetCollection worksheets, bool isInShape)
		{
		}
	}
}
