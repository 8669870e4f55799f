using System.Runtime.InteropServices;

namespace Aspose.Cells.Pivot
{
	[ComVisible(true)]
	public enum PivotFieldDataDisplayFormat
	{
		Normal,
		DifferenceFrom,
		PercentageOf,
		PercentageDifferenceFrom,
		RunningTotalIn,
		PercentageOfRow,
		PercentageOfColumn,
		PercentageOfTotal,
		Index,
		PercentageOfParentRowTotal,
		PercentageOfParentColumnTotal,
		PercentageOfParentTotal,
		PercentageOfRunningTotalIn,
		RankSmallestToLargest,
		RankLargestToSmallest
	}
}
