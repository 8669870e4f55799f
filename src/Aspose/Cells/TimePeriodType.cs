using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	[ComVisible(true)]
	public enum TimePeriodType
	{
		Today,
		Yesterday,
		Tomorrow,
		Last7Days,
		ThisMonth,
		LastMonth,
		NextMonth,
		ThisWeek,
		LastWeek,
		NextWeek
	}
}
