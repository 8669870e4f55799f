using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
	[ComVisible(true)]
	public enum ErrorBarDisplayType
	{
		None,
		Both,
		Minus,
		Plus
	}
}
