using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	[ComVisible(true)]
	public enum FormatConditionType
	{
		CellValue,
		Expression,
		ColorScale,
		DataBar,
		IconSet,
		Top10,
		UniqueValues,
		DuplicateValues,
		ContainsText,
		NotContainsText,
		BeginsWith,
		EndsWith,
		ContainsBlanks,
		NotContainsBlanks,
		ContainsErrors,
		NotContainsErrors,
		TimePeriod,
		AboveAverage
	}
}
