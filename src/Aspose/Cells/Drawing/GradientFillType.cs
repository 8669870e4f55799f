using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
	[ComVisible(true)]
	public enum GradientFillType
	{
		Rectangle,
		Linear
	}
}
