using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	[ComVisible(true)]
	public enum TextAlignmentType
	{
		Bottom,
		Center,
		Distributed,
		CenterAcross,
		Fill,
		General,
		Justify,
		Left,
		Right,
		Top
	}
}
