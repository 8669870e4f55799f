using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	[ComVisible(true)]
	public enum ValidationAlertType
	{
		Information,
		Stop,
		Warning
	}
}
