using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
	[ComVisible(true)]
	public enum LabelPositionType
	{
		Above,
		BestFit,
		Below,
		Center,
		InsideBase,
		InsideEnd,
		Left,
		Moved,
		OutsideEnd,
		Right
	}
}
