using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	[ComVisible(true)]
	public enum TextDirectionType
	{
		RightToLeft,
		LeftToRight,
		Context
	}
}
