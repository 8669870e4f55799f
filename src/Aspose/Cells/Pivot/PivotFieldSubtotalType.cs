using System;
using System.Runtime.InteropServices;

namespace Aspose.Cells.Pivot
{
	/// <summary>
	/// One bit a subtotal, so that a field's subtotals combine; the pivot writer turns bits 1 to 13
	/// back into single types.
	/// </summary>
	[ComVisible(true)]
	[Flags]
	public enum PivotFieldSubtotalType
	{
		None = 0,
		Automatic = 1,
		Sum = 2,
		Count = 4,
		Average = 8,
		Max = 16,
		Min = 32,
		Product = 64,
		CountNums = 128,
		Stdev = 256,
		Stdevp = 512,
		Var = 1024,
		Varp = 2048
	}
}
