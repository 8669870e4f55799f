using System.Runtime.InteropServices;

namespace Aspose.Cells.Tables
{
	/// <summary>
	/// A named table or pivot table style: one style for each element of the table.
	/// </summary>
	[ComVisible(true)]
	public class TableStyle
	{
		internal TableStyle(TableStyleCollection owner, string name)
		{
		}
	}
}
