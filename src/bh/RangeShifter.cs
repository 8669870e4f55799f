using Aspose.Cells;

namespace bh
{
	/// <summary>
	/// Moves and intersects cell areas when rows or columns are inserted or deleted.
	/// </summary>
	internal static class RangeShifter
	{
		/// <summary>
		/// The area after the rows row to row + totalRows - 1 were deleted: rows below move up,
		/// an area that loses rows shrinks, and one lying wholly inside the deleted rows sets
		/// removed.
		/// </summary>
		internal static CellArea RemoveRows(CellArea area, int row, int totalRows, ref bool removed)
		{
			int lastRow = row + totalRows - 1;
			if (area.EndRow < row)
			{
				return area;
			}
			if (area.StartRow > lastRow)
			{
				area.StartRow -= totalRows;
				area.EndRow -= totalRows;
				return area;
			}
			if (area.StartRow >= row && area.EndRow <= lastRow)
			{
				removed = true;
				return area;
			}
			int startRow = area.StartRow < row ? area.StartRow : row;
			int endRow = area.EndRow > lastRow ? area.EndRow - totalRows : row - 1;
			area.StartRow = startRow;
			area.EndRow = endRow;
			return area;
		}

		/// <summary>
		/// The column counterpart of RemoveRows.
		/// </summary>
		internal static CellArea RemoveColumns(CellArea area, int column, int totalColumns, ref bool removed)
		{
			int lastColumn = column + totalColumns - 1;
			if (area.EndColumn < column)
			{
				return area;
			}
			if (area.StartColumn > lastColumn)
			{
				area.StartColumn -= totalColumns;
				area.EndColumn -= totalColumns;
				return area;
			}
			if (area.StartColumn >= column && area.EndColumn <= lastColumn)
			{
				removed = true;
				return area;
			}
			int startColumn = area.StartColumn < column ? area.StartColumn : column;
			int endColumn = area.EndColumn > lastColumn ? area.EndColumn - totalColumns : column - 1;
			area.StartColumn = startColumn;
			area.EndColumn = endColumn;
			return area;
		}

		internal static CellArea cnsZcMBPg(CellArea area, int row, int totalRows, ref bool removed)
		{
			return RemoveRows(area, row, totalRows, ref removed);
		}

		internal static CellArea jKcuwmi8H(CellArea area, int column, int totalColumns, ref bool removed)
		{
			return RemoveColumns(area, column, totalColumns, ref removed);
		}

		/// <summary>
		/// The common part of two areas as a boxed CellArea, or null when they do not meet.
		/// </summary>
		internal static object GetIntersectArea(CellArea first, CellArea second)
		{
			CellArea result = default(CellArea);
			result.StartRow = first.StartRow > second.StartRow ? first.StartRow : second.StartRow;
			result.EndRow = first.EndRow < second.EndRow ? first.EndRow : second.EndRow;
			result.StartColumn = first.StartColumn > second.StartColumn ? first.StartColumn : second.StartColumn;
			result.EndColumn = first.EndColumn < second.EndColumn ? first.EndColumn : second.EndColumn;
			if (result.StartRow > result.EndRow || result.StartColumn > result.EndColumn)
			{
				return null;
			}
			return result;
		}

		internal static object TqnLV8mgd(CellArea first, CellArea second)
		{
			return GetIntersectArea(first, second);
		}

		/// <summary>
		/// The part of area within the rows firstRow to firstRow + totalRows - 1, or null.
		/// </summary>
		internal static object GetIntersectArea(CellArea area, int firstRow, int totalRows)
		{
			CellArea rows = default(CellArea);
			rows.StartRow = firstRow;
			rows.EndRow = firstRow + totalRows - 1;
			rows.StartColumn = 0;
			rows.EndColumn = 16383;
			return GetIntersectArea(area, rows);
		}
	}
}
