using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
	[ComVisible(true)]
	public enum ChartSplitType
	{
		Position,
		Value,
		PercentValue,
		Custom
	}
}
