using Aspose.Cells;

namespace CellReferenceHelpers
{
	/// <summary>
	/// Reads the row and column of a cell name such as "B3".
	/// </summary>
	internal class CellReferenceHelper
	{
		/// <summary>
		/// The zero-based row of a cell name.
		/// </summary>
		internal static int Tw6N0I2t9(string cellName)
		{
			int row, column;
			CellsHelper.CellNameToIndex(cellName, out row, out column);
			return row;
		}

		/// <summary>
		/// The zero-based column of a cell name.
		/// </summary>
		internal static int PCYZn4Wtw(string cellName)
		{
			int row, column;
			CellsHelper.CellNameToIndex(cellName, out row, out column);
			return column;
		}
	}
}
