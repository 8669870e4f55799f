using System.Collections;
using Aspose.Cells;

namespace RangeShifting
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

		/// <summary>
		/// The parts of area that lie outside cut (none to four areas).
		/// </summary>
		private static ArrayList Subtract(CellArea area, CellArea cut)
		{
			ArrayList parts = new ArrayList();
			if (GetIntersectArea(area, cut) == null)
			{
				parts.Add(area);
				return parts;
			}
			if (area.StartRow < cut.StartRow)
			{
				parts.Add(MakeArea(area.StartRow, cut.StartRow - 1, area.StartColumn, area.EndColumn));
			}
			if (area.EndRow > cut.EndRow)
			{
				parts.Add(MakeArea(cut.EndRow + 1, area.EndRow, area.StartColumn, area.EndColumn));
			}
			int top = area.StartRow > cut.StartRow ? area.StartRow : cut.StartRow;
			int bottom = area.EndRow < cut.EndRow ? area.EndRow : cut.EndRow;
			if (area.StartColumn < cut.StartColumn)
			{
				parts.Add(MakeArea(top, bottom, area.StartColumn, cut.StartColumn - 1));
			}
			if (area.EndColumn > cut.EndColumn)
			{
				parts.Add(MakeArea(top, bottom, cut.EndColumn + 1, area.EndColumn));
			}
			return parts;
		}

		private static CellArea MakeArea(int startRow, int endRow, int startColumn, int endColumn)
		{
			CellArea area = default(CellArea);
			area.StartRow = startRow;
			area.EndRow = endRow;
			area.StartColumn = startColumn;
			area.EndColumn = endColumn;
			return area;
		}

		/// <summary>
		/// Takes the cells of area out of every area of the list (CellArea items), keeping the
		/// parts left over.
		/// </summary>
		internal static void RemoveArea(ArrayList areas, CellArea area)
		{
			for (int i = areas.Count - 1; i >= 0; i--)
			{
				CellArea item = (CellArea)areas[i];
				if (GetIntersectArea(item, area) == null)
				{
					continue;
				}
				areas.RemoveAt(i);
				areas.InsertRange(i, Subtract(item, area));
			}
		}

		/// <summary>
		/// The cells of area were inserted and the cells right of it in its rows moved count
		/// columns right: each area of the list is split into the parts that stay (stayed) and
		/// the parts that moved, at their new place (moved). No column passes maxColumn.
		/// </summary>
		internal static void GetIntersectedRanges(ArrayList areas, int maxColumn, CellArea area, int count, ArrayList stayed, ArrayList moved)
		{
			CellArea shifted = MakeArea(area.StartRow, area.EndRow, area.StartColumn, int.MaxValue - count);
			for (int i = 0; i < areas.Count; i++)
			{
				CellArea item = (CellArea)areas[i];
				object part = GetIntersectArea(item, shifted);
				stayed.AddRange(Subtract(item, shifted));
				if (part != null)
				{
					CellArea movedPart = (CellArea)part;
					movedPart.StartColumn += count;
					movedPart.EndColumn += count;
					if (movedPart.StartColumn > maxColumn)
					{
						continue;
					}
					if (movedPart.EndColumn > maxColumn)
					{
						movedPart.EndColumn = maxColumn;
					}
					moved.Add(movedPart);
				}
			}
		}

		/// <summary>
		/// The parts of target above and from the first row of area, when area's first row falls
		/// inside target and their columns meet (intersected); else target alone.
		/// </summary>
		internal static ArrayList GetIntersectedRanges(CellArea area, CellArea target, out bool intersected)
		{
			ArrayList parts = new ArrayList();
			intersected = GetIntersectArea(area, target) != null;
			if (intersected && target.StartRow < area.StartRow && area.StartRow <= target.EndRow)
			{
				parts.Add(MakeArea(target.StartRow, area.StartRow - 1, target.StartColumn, target.EndColumn));
				parts.Add(MakeArea(area.StartRow, target.EndRow, target.StartColumn, target.EndColumn));
			}
			else
			{
				parts.Add(target);
			}
			return parts;
		}

		/// <summary>
		/// The cells of area were inserted and the cells below it in its columns moved count rows
		/// down: the parts of target that stay and those that moved, at their new place (no row
		/// past maxRow). moved tells whether any part of target moved.
		/// </summary>
		internal static ArrayList CopyRanges(int maxRow, CellArea area, int count, CellArea target, out bool moved)
		{
			CellArea shifted = MakeArea(area.StartRow, int.MaxValue - count, area.StartColumn, area.EndColumn);
			object part = GetIntersectArea(target, shifted);
			moved = part != null;
			if (!moved)
			{
				ArrayList same = new ArrayList();
				same.Add(target);
				return same;
			}
			ArrayList parts = Subtract(target, shifted);
			CellArea movedPart = (CellArea)part;
			movedPart.StartRow += count;
			movedPart.EndRow += count;
			if (movedPart.StartRow <= maxRow)
			{
				if (movedPart.EndRow > maxRow)
				{
					movedPart.EndRow = maxRow;
				}
				parts.Add(movedPart);
			}
			return parts;
		}
	}
}
