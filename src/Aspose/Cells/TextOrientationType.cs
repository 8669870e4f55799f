using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	[ComVisible(true)]
	public enum TextOrientationType
	{
		ClockWise,
		CounterClockWise,
		TopToBottom,
		NoRotation
	}
}
