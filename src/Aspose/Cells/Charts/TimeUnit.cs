using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
	[ComVisible(true)]
	public enum TimeUnit
	{
		Months,
		Years,
		Days
	}
}
