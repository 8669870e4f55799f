using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	/// <summary>
	/// The formatting of a cell, a row, a column or a named style: number format, font, alignment,
	/// borders, fill and protection.
	/// </summary>
	[ComVisible(true)]
	public class Style
	{
		public Style()
		{
		}

		internal Style(WorksheetCollection worksheets)
		{
		}
	}
}
