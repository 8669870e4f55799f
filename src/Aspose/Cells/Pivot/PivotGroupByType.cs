using System.Runtime.InteropServices;

namespace Aspose.Cells.Pivot
{
	[ComVisible(true)]
	public enum PivotGroupByType
	{
		RangeOfValues,
		Seconds,
		Minutes,
		Hours,
		Days,
		Months,
		Quarters,
		Years
	}
}
