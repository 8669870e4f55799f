using System.Runtime.InteropServices;

namespace Aspose.Cells.Tables
{
	[ComVisible(true)]
	public enum TableStyleElementType
	{
		WholeTable,
		PageFieldLabels,
		PageFieldValues,
		FirstColumnStripe,
		SecondColumnStripe,
		FirstRowStripe,
		SecondRowStripe,
		LastColumn,
		FirstColumn,
		HeaderRow,
		TotalRow,
		FirstHeaderCell,
		LastHeaderCell,
		FirstTotalCell,
		LastTotalCell,
		FirstSubtotalColumn,
		SecondSubtotalColumn,
		ThirdSubtotalColumn,
		BlankRow,
		FirstSubtotalRow,
		SecondSubtotalRow,
		ThirdSubtotalRow,
		FirstColumnSubheading,
		SecondColumnSubheading,
		ThirdColumnSubheading,
		FirstRowSubheading,
		SecondRowSubheading,
		ThirdRowSubheading,
		GrandTotalColumn,
		GrandTotalRow
	}
}
