using System.Collections;
using Aspose.Cells;

namespace PivotStyling
{
	/// <summary>
	/// Collects the values of a pivot table's cells for a subtotal.
	/// </summary>
	internal static class SubtotalCollector
	{
		/// <summary>
		/// Adds the value of a pivot cell to the values of a subtotal: a number or date is added
		/// and counted, a boolean only counted. A cell with text or an error cannot be totalled;
		/// it is left out and false is returned, so that the subtotal shows its text instead.
		/// </summary>
		internal static bool AddCellValue(ArrayList values, Cell cell, ref int count)
		{
			switch (cell.Type)
			{
				case CellValueType.IsNumeric:
				case CellValueType.IsDateTime:
					values.Add(cell.DoubleValue);
					count++;
					return true;
				case CellValueType.IsBool:
					count++;
					return true;
				case CellValueType.IsNull:
					return true;
			}
			return false;
		}
	}
}
