using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// A gradient fill of a cell or a shape: its type, angle and stops.
	/// </summary>
	[ComVisible(true)]
	public class GradientFill
	{
		internal GradientFill(WorksheetCollection worksheets, FillFormat parent)
		{
		}
	}
}
