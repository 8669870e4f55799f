using System.Runtime.InteropServices;

namespace Aspose.Cells.Tables
{
	[ComVisible(true)]
	public enum TotalsCalculation
	{
		None,
		Average,
		Count,
		CountNums,
		Custom,
		Max,
		Min,
		StdDev,
		Sum,
		Var
	}
}
