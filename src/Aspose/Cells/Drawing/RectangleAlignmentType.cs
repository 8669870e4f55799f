using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
	[ComVisible(true)]
	public enum RectangleAlignmentType
	{
		Bottom,
		BottomLeft,
		BottomRight,
		Center,
		Left,
		Right,
		Top,
		TopLeft,
		TopRight
	}
}
