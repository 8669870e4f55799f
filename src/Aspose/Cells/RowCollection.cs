/*
 * Keeps a worksheet's rows in a list sorted by row number, and finds, creates, copies, shifts and
 * removes rows and cells in that list. Lookups go through TryFindRow, GetRow and IndexOfRow, which
 * are binary searches over that order; GetRow, the indexer and GetCell can insert a new Row at the
 * searched position. A running cell total and a cursor (cachedPosition, cachedRowIndex,
 * cachedCellIndex) let GetCellByPosition step through cells in row-major order, so every insertion
 * or removal either adjusts the cursor or calls ResetCache. Structural edits first detach shared
 * formulas, then renumber rows and pass the shift to each Cell, writing explicit styles through
 * FillRowStyle and FillColumnStyle. Most methods first test Resources2.FeatureFlags.iew with a
 * number and return early or skip their work depending on the result.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	/// <summary>
	/// Rows are added and removed through InnerList directly, so CollectionBase's OnInsert and
	/// OnRemove hooks never run on these paths.
	/// </summary>
	[ComVisible(true)]
	public class RowCollection: CollectionBase
	{
		/// <summary>
		/// Rows are kept in InnerList sorted by ascending row index (Row.index), each index at most
		/// once; the binary searches below depend on this order. The three cache fields start at
		/// -1, which means no cached position.
		/// </summary>
		internal RowCollection(Cells cells, double defaultHeight, int capacity) : base(capacity)
		{
			Runtime3.Bootstrap.Initialize();
			this.cachedPosition = -1;
			this.cachedRowIndex = -1;
			this.cachedCellIndex = -1;
			this.cells = cells;
		}

		/// <summary>
		/// Touches only rows already in the list; row numbers with no Row object are unaffected.
		/// The cast to ushort drops any fraction, so 15.75 is stored as 15.
		/// </summary>
		internal void SetAllRowHeights(double height, bool isMatched)
		{
			int i;
			for (i = 0; i < InnerList.Count; i++)
			{
				Row rowByIndex = GetRowByIndex(i);
				rowByIndex.method_14((ushort)height);
				rowByIndex.IsHeightMatched = isMatched;
			}
		}

		/// <summary>
		/// The rows in order of their index.
		/// </summary>
		public new IEnumerator GetEnumerator()
		{
			return new RowEnumeration.RowEnumerator(this);
		}

		/// <summary>
		/// index is a position in the sorted list, not a row number; a position outside 0..Count-1
		/// makes ArrayList throw.
		/// </summary>
		public Row GetRowByIndex(int index)
		{
			return (Row)this.InnerList[index];
		}

		/// <summary>
		/// Returns the row with this row number, and creates and inserts it in sorted place when it
		/// is missing, so reading the indexer can grow the collection. A negative number throws
		/// ArgumentException.
		/// </summary>
		public Row this[int rowIndex]
		{
			get
			{
				Row row;
				int index;
				if (rowIndex < 0)
				{
					throw new ArgumentException();
				}
				index = -1;
				// On a miss, TryFindRow sets index to the insertion point. With rows 2, 5 and 9,
				// asking for 7 gives index 2, so the new row goes between 5 and 9.
				if (TryFindRow(rowIndex, out index))
				{
					return (Row)InnerList[index];
				}
				row = new Row(rowIndex, this, (double)this.cells.method_1(), this.cells.IsDefaultRowHeightMatched);
				InnerList.Insert(index, row);
				// The insert moves every entry at or after index one place right, so a cursor row
				// at or past index is bumped to keep pointing at the same Row; cachedPosition
				// stays because the new row has no cells.
				if (IsCacheValid() && this.cachedRowIndex >= index)
				{
					this.cachedRowIndex++;
				}
				return row;
			}
		}

		/// <summary>
		/// Adds at the end without searching, so rowIndex must be higher than the current last row
		/// or the sort order that every search relies on breaks. cellCount is not changed here.
		/// </summary>
		internal Row AppendNewRow(int rowIndex, int cellCapacity)
		{
			Row row = new Row(rowIndex, this, (double)this.cells.method_1(), cellCapacity);
			InnerList.Add(row);
			return row;
		}

		/// <summary>
		/// Same end-append rule as AppendNewRow: the caller must keep row numbers ascending and
		/// account for the row's cells itself.
		/// </summary>
		internal Row AppendRow(Row row)
		{
			InnerList.Add(row);
			return row;
		}

		/// <summary>
		/// existingOnly is true, so a missing row gives null and nothing is inserted; the cursor is
		/// left alone.
		/// </summary>
		internal Row GetExistingRow(int rowIndex)
		{
			return GetRow(rowIndex, true, false);
		}

		/// <summary>
		/// Same result as GetExistingRow, as are FindRow and GetRowOrNull below.
		/// </summary>
		internal Row pgyvkqntG(int rowIndex)
		{
			return GetExistingRow(rowIndex);
		}

		internal Row FindRow(int rowIndex)
		{
			return GetExistingRow(rowIndex);
		}

		internal Row GetRowOrNull(int rowIndex)
		{
			return GetExistingRow(rowIndex);
		}

		/// <summary>
		/// The row of that number, added when missing; cellCapacity is the room a new row makes
		/// for its cells.
		/// </summary>
		internal Row lnCZsL8bo(int rowIndex, int cellCapacity)
		{
			int index;
			if (TryFindRow(rowIndex, out index))
			{
				return (Row)InnerList[index];
			}
			Row row = new Row(rowIndex, this, (double)this.cells.method_1(), cellCapacity);
			InnerList.Insert(index, row);
			// Unlike the indexer, which bumps the cursor's row position, this path drops the
			// cursor completely after an insert.
			ResetCache();
			return row;
		}

		/// <summary>
		/// Forwards to GetRow unchanged; GetOrCreateRow below does the same.
		/// </summary>
		internal Row akb(int rowIndex, bool existingOnly, bool adjustCache)
		{
			return GetRow(rowIndex, existingOnly, adjustCache);
		}

		internal Row GetOrCreateRow(int rowIndex, bool existingOnly, bool adjustCache)
		{
			return GetRow(rowIndex, existingOnly, adjustCache);
		}

		internal Row lCG8vbAyI(int index)
		{
			return GetRowByIndex(index);
		}

		/// <summary>
		/// Forwards to GetCell unchanged.
		/// </summary>
		internal Cell GetOrCreateCell(int rowIndex, int column, bool existingOnly, bool applyStyle, bool adjustCache)
		{
			return GetCell(rowIndex, column, existingOnly, applyStyle, adjustCache);
		}

		/// <summary>
		/// The number of cells in all rows.
		/// </summary>
		internal int CellCount
		{
			get { return this.cellCount; }
		}

		/// <summary>
		/// Both this and FindFirstRowIndex forward to FindFirstRowInRange.
		/// </summary>
		internal int akc(int startRow, int endRow)
		{
			return FindFirstRowInRange(startRow, endRow);
		}

		internal int FindFirstRowIndex(int startRow, int endRow)
		{
			return FindFirstRowInRange(startRow, endRow);
		}

		/// <summary>
		/// Moves the cells at or right of column count columns to the right.
		/// </summary>
		internal void ShiftCellsRight(int column, int count)
		{
			InsertColumns(column, count);
		}

		internal Row GetRowAt(int index)
		{
			return GetRowByIndex(index);
		}

		/// <summary>
		/// Returns the row with this number. If it is missing, returns null when existingOnly is
		/// true, and otherwise inserts a new row with the sheet's default height. It also returns
		/// null when iew(900) is true.
		/// </summary>
		internal Row GetRow(int rowIndex, bool existingOnly, bool adjustCache)
		{
			if (Resources2.FeatureFlags.iew(900))
			{
				return null;
			}
			Row row = null;
			// With an empty list the new row is simply added; no cursor can exist, so there is
			// nothing to adjust.
			if (Count == 0)
			{
				if (existingOnly)
				{
					return null;
				}
				row = new Row(rowIndex, this, (double)this.cells.method_1(), this.cells.IsDefaultRowHeightMatched);
				InnerList.Add(row);
				return row;
			}
			int low = 0;
			int high = Count - 1;
			int middle = 0;
			// The last row is checked first, so loading rows in ascending order costs one
			// comparison and an append instead of a full search.
			Row current = (Row)InnerList[high];
			if (current.index == rowIndex)
			{
				return current;
			}
			if (current.index < rowIndex)
			{
				if (existingOnly)
				{
					return null;
				}
				row = new Row(rowIndex, this, (double)this.cells.method_1(), this.cells.IsDefaultRowHeightMatched);
				InnerList.Add(row);
				return row;
			}
			// Binary search over positions low..high. When the loop ends without a match, middle
			// is the last position probed, which is next to the insertion point.
			do
			{
				middle = (low + high) / 2;
				current = (Row)InnerList[middle];
				if (current.index == rowIndex)
				{
					return current;
				}
				if (current.index < rowIndex)
				{
					low = middle + 1;
				}
				else
				{
					high = middle - 1;
				}
			}
			while (low <= high);
			if (existingOnly)
			{
				return null;
			}
			row = new Row(rowIndex, this, (double)this.cells.method_1(), this.cells.IsDefaultRowHeightMatched);
			// If the last probe's row number is lower, the new row goes after it. Example: rows 2,
			// 5, 9, looking for 6: probe 1 (5 < 6) sets low=2, probe 2 (9 > 6) sets high=1, and
			// the loop stops; 9 is not lower, so the row is inserted at 2, giving 2, 5, 6, 9.
			if (current.index < rowIndex)
			{
				middle++;
			}
			InnerList.Insert(middle, row);
			// The cursor's row moves right along with its Row only when the caller asks for it;
			// without adjustCache a cursor at or after middle would point one row too early.
			if (adjustCache && IsCacheValid() && this.cachedRowIndex >= middle)
			{
				this.cachedRowIndex++;
			}
			return row;
		}

		/// <summary>
		/// Gives the list position of a row number, or -1. It never inserts and never reads the
		/// cursor.
		/// </summary>
		internal int IndexOfRow(int rowIndex)
		{
			if (Count == 0)
			{
				return -1;
			}
			return IndexOfRow(rowIndex, 0, Count - 1);
		}

		/// <summary>
		/// Searches only positions start..end inclusive, so callers can restrict the window, as
		/// DeleteRange does. start and end must be valid positions.
		/// </summary>
		internal int IndexOfRow(int rowIndex, int start, int end)
		{
			if (Resources2.FeatureFlags.iew(904))
			{
				return -1;
			}
			if (Count == 0)
			{
				return -1;
			}
			int middle = 0;
			// Numbers below the first row or above the last row in the window are rejected before
			// the loop; the endpoints themselves are matched here too.
			Row row = (Row)InnerList[start];
			if (row.index == rowIndex)
			{
				return start;
			}
			if (row.index > rowIndex)
			{
				return -1;
			}
			row = (Row)InnerList[end];
			if (row.index == rowIndex)
			{
				return end;
			}
			if (row.index < rowIndex)
			{
				return -1;
			}
			while (start <= end)
			{
				middle = (start + end) / 2;
				row = (Row)InnerList[middle];
				if (row.index == rowIndex)
				{
					return middle;
				}
				if (row.index < rowIndex)
				{
					start = middle + 1;
				}
				else
				{
					end = middle - 1;
				}
			}
			return -1;
		}

		/// <summary>
		/// Clears all three cursor fields together, relying on cachedPosition being -1 whenever the
		/// cursor is unset.
		/// </summary>
		internal void ResetCache()
		{
			if (this.cachedPosition != -1)
			{
				this.cachedPosition = -1;
				this.cachedRowIndex = -1;
				this.cachedCellIndex = -1;
			}
		}

		/// <summary>
		/// Finds the cell at a zero-based position counted across all rows in row order, by a
		/// linear scan, and leaves the cursor on it. Example: rows with 3, 0 and 2 cells, position
		/// 4: the first row leaves 1, the empty row is skipped, and the third row holds index 1, so
		/// cachedRowIndex=2 and cachedCellIndex=1.
		/// </summary>
		internal Cell FindCellByPosition(int position)
		{
			if (Resources2.FeatureFlags.iew(908))
			{
				return null;
			}
			if (this.cellCount == 0 || position >= this.cellCount)
			{
				return null;
			}
			// The cursor is recorded before the search, so a later GetCellByPosition can walk from
			// here instead of rescanning.
			this.cachedPosition = position;
			// The last position is resolved from the end, skipping trailing empty rows, so reading
			// the final cell does not scan every row.
			if (position == this.cellCount - 1)
			{
				this.cachedRowIndex = InnerList.Count - 1;
				while (this.cachedRowIndex >= 0)
				{
					Row row = (Row)InnerList[this.cachedRowIndex];
					int rowCellCount = row.GetCellCount();
					if (rowCellCount != 0)
					{
						this.cachedCellIndex = rowCellCount - 1;
						return row.GetCellByIndex(this.cachedCellIndex);
					}
					this.cachedRowIndex--;
				}
			}
			int index = 0;
			while (index < InnerList.Count)
			{
				Row row2 = (Row)InnerList[index];
				int rowCellCount2 = row2.GetCellCount();
				if (rowCellCount2 != 0)
				{
					if (position < rowCellCount2)
					{
						this.cachedRowIndex = index;
						this.cachedCellIndex = position;
						return row2.GetCellByIndex(this.cachedCellIndex);
					}
					position -= rowCellCount2;
				}
				index++;
			}
			return null;
		}

		/// <summary>
		/// The cursor counts as usable only when it is set and still below cellCount; a removal
		/// that shrinks cellCount under it makes it stale without any explicit reset.
		/// </summary>
		internal bool IsCacheValid()
		{
			return cachedPosition != -1 && cachedPosition < cellCount;
		}

		/// <summary>
		/// Removes the cells inside the rectangle from rows startRow..endRow, then deletes every
		/// ListObject that lies wholly inside it. Tables that only overlap the rectangle are kept.
		/// </summary>
		internal void ClearRange(int startRow, int startColumn, int endRow, int endColumn)
		{
			if (Resources2.FeatureFlags.iew(912))
			{
				return;
			}
			cells.GetWorksheet().Workbook.NApn4iE1W();
			foreach (Row row in InnerList)
			{
				// Rows are sorted, so the walk stops at the first row past endRow.
				if (row.index > endRow)
				{
					break;
				}
				if (row.index >= startRow)
				{
					// A cursor at or after this row is dropped, because cells at or before it are
					// about to go. IndexOf is a linear scan for each row in range.
					if (cachedRowIndex >= InnerList.IndexOf(row))
					{
						ResetCache();
					}
					int first = -1;
					int last = -1;
					// Cells within a row are taken to be in column order: the loop stops at the
					// first column past endColumn, and the matches form one run first..last that
					// is removed in a single call. Example: columns 1, 3, 4, 8 with range 2..5
					// give first=1, last=2 and a count of 2.
					for (int i = 0; i < row.GetCellCount(); i++)
					{
						Cell cellByIndex = row.GetCellByIndex(i);
						if (cellByIndex.Column > endColumn)
						{
							break;
						}
						if (cellByIndex.Column >= startColumn)
						{
							if (first == -1)
							{
								first = i;
							}
							last = i;
						}
					}
					if (first != -1)
					{
						row.lnCZsL8bo(first, last - first + 1);
					}
				}
			}
			Aspose.Cells.Tables.ListObjectCollection listObjects = this.cells.GetWorksheet().ListObjects;
			if (listObjects.Count != 0)
			{
				// Iterates from the end so that RemoveAt does not shift tables not yet visited.
				for (int i = listObjects.Count - 1; i >= 0; i--)
				{
					Aspose.Cells.Tables.ListObject listObject = listObjects[i];
					if (listObject.StartRow >= startRow && listObject.EndRow <= endRow && listObject.StartColumn >= startColumn && listObject.EndColumn <= endColumn)
					{
						listObjects.RemoveAt(i);
					}
				}
			}
		}

		/// <summary>
		/// Empties the list and resets the total and the cursor together, so IsCacheValid turns
		/// false right away.
		/// </summary>
		public void Clear()
		{
			this.cells.GetWorksheets().GetWorkbook().NApn4iE1W();
			InnerList.Clear();
			this.cellCount = 0;
			this.cachedPosition = -1;
			this.cachedRowIndex = -1;
			this.cachedCellIndex = -1;
		}

		/// <summary>
		/// Picks the style in this order: the row's stored style, then the style of a Column object
		/// at the cell's column, then the value columns.RCON39ndS gives for that column. A Column
		/// object without a style leaves the cell as it is.
		/// </summary>
		internal void ApplyDefaultStyle(Cell cell, Row row)
		{
			if (row.HasStyle())
			{
				cell.SetStyleIndex(row.GetStoredStyleIndex());
				return;
			}
			ColumnCollection columns = this.cells.Columns;
			int columnIndex = columns.qj1L5l5M9(cell.Column);
			if (columnIndex != -1)
			{
				Column column = columns.GetColumnByIndex(columnIndex);
				if (!column.HasStyle())
				{
					return;
				}
				cell.SetStyleIndex(column.GetStyleIndex());
				return;
			}
			cell.styleIndex = columns.RCON39ndS(cell.Column);
		}

		/// <summary>
		/// Returns the cell at row and column, creating the row and cell when existingOnly is
		/// false, and keeps cellCount and, on request, the cursor in step.
		/// </summary>
		internal Cell GetCell(int rowIndex, int column, bool existingOnly, bool applyStyle, bool adjustCache)
		{
			if (Resources2.FeatureFlags.iew(916))
			{
				return null;
			}
			Cells owner = this.cells;
			Cell cell = null;
			// With no cells at all, any cell returned here is new, so the total becomes exactly 1.
			// A cursor cannot be valid while cellCount is 0, so none is adjusted.
			if (this.cellCount == 0)
			{
				if (existingOnly)
				{
					return null;
				}
				Row row = GetRow(rowIndex, false, false);
				cell = row.aim(column);
				if (applyStyle)
				{
					ApplyDefaultStyle(cell, row);
				}
				this.cellCount = 1;
				return cell;
			}
			int index = -1;
			Row row2 = null;
			// For an existing row, MxaoiY6NW on the row handles finding or creating the cell. The
			// row's list position is passed along, and cursor adjustment is requested only when
			// the cursor is set.
			if (TryFindRow(rowIndex, out index))
			{
				row2 = (Row)InnerList[index];
				cell = row2.MxaoiY6NW(this, column, existingOnly, applyStyle, adjustCache && this.cachedPosition >= 0, index);
				return cell;
			}
			if (existingOnly)
			{
				return null;
			}
			// A new row holds just the one new cell, so the total grows by exactly one.
			row2 = new Row(rowIndex, this, (double)this.cells.method_1(), owner.IsDefaultRowHeightMatched);
			InnerList.Insert(index, row2);
			cell = row2.aim(column);
			this.cellCount++;
			if (applyStyle)
			{
				ApplyDefaultStyle(cell, row2);
			}
			// A new row at or before the cursor's row puts one cell ahead of the cursor. Example:
			// cursor at position 10 in list row 4, new row inserted at 2: the cursor becomes
			// position 11 in row 5, with cachedCellIndex unchanged.
			if (adjustCache && IsCacheValid() && index <= this.cachedRowIndex)
			{
				this.cachedPosition++;
				this.cachedRowIndex++;
			}
			return cell;
		}

		/// <summary>
		/// Removes one cell and keeps the cursor on the same cell, or on the cell that now holds
		/// its position. Nothing happens when the row or the cell is missing.
		/// </summary>
		internal void RemoveCell(int rowIndex, int column)
		{
			if (Resources2.FeatureFlags.iew(920))
			{
				return;
			}
			int index = -1;
			if (!TryFindRow(rowIndex, out index))
			{
				return;
			}
			Row rowByIndex = GetRowByIndex(index);
			int cellIndex = rowByIndex.lCG8vbAyI(column);
			if (cellIndex != -1)
			{
				rowByIndex.ail(cellIndex);
				if (!IsCacheValid())
				{
					ResetCache();
					return;
				}
				// The removed cell came from an earlier row, so the cursor cell moves one place
				// back in overall order while its row and cell indexes stay.
				if (this.cachedRowIndex > index)
				{
					this.cachedPosition--;
					return;
				}
				if (this.cachedRowIndex == index)
				{
					if (this.cachedCellIndex > cellIndex)
					{
						this.cachedCellIndex--;
						this.cachedPosition--;
						return;
					}
					// Removals later in the row, or at the cursor with cells still after it, need
					// no change, because the next cell slides into the same index and position.
					// Here the cursor sat on the removed last cell. If the row still has cells,
					// the cursor steps back to the new last one; otherwise it moves to the first
					// cell of the next non-empty row, which now has the same position, and is
					// reset if there is none.
					if (this.cachedCellIndex == cellIndex && rowByIndex.GetCellCount() == cellIndex)
					{
						if (rowByIndex.GetCellCount() != 0)
						{
							this.cachedCellIndex--;
							this.cachedPosition--;
							return;
						}
						index++;
						while (index < Count)
						{
							rowByIndex = GetRowByIndex(index);
							if (rowByIndex.GetCellCount() != 0)
							{
								this.cachedRowIndex = index;
								this.cachedCellIndex = 0;
								return;
							}
							index++;
						}
						ResetCache();
					}
				}
			}
		}

		/// <summary>
		/// Removes by list position, drops the cursor, and subtracts that row's cells from the
		/// total. The Row is read first so its cell count is still available.
		/// </summary>
		public void RemoveAt(int index)
		{
			Row row = (Row)InnerList[index];
			InnerList.RemoveAt(index);
			ResetCache();
			this.cellCount -= row.GetCellCount();
		}

		/// <summary>
		/// Returns the cell at a zero-based row-major position, walking from the cursor when it is
		/// usable and position is above 0, and otherwise falling back to FindCellByPosition.
		/// </summary>
		internal Cell GetCellByPosition(int position)
		{
			if (!Resources2.FeatureFlags.iew(924))
			{
				if (position < 0 || position >= this.cellCount)
				{
					return null;
				}
				if (this.IsCacheValid() && position > 0)
				{
					// offset is the distance from the cursor's position; the cursor is moved to
					// the target as the walk proceeds.
					int offset = position - this.cachedPosition;
					if (offset == 0)
					{
						return ((Row)InnerList[this.cachedRowIndex]).GetCellByIndex(this.cachedCellIndex);
					}
					if (offset < 0)
					{
						this.cachedPosition = position;
						Row row = (Row)InnerList[this.cachedRowIndex];
						if (this.cachedCellIndex + offset >= 0)
						{
							this.cachedCellIndex += offset;
							return row.GetCellByIndex(this.cachedCellIndex);
						}
						// offset becomes the remaining negative distance once the walk leaves this
						// row's first cell, and each earlier row adds its cells until the value
						// turns positive. Example: cursor at cell 1 (position 20), target 17:
						// offset -3 becomes -1; the previous row has 4 cells, so offset becomes 3
						// and the result is its cell 2, which is position 17.
						offset += this.cachedCellIndex + 1;
						this.cachedRowIndex--;
						while (this.cachedRowIndex >= 0)
						{
							row = (Row)InnerList[this.cachedRowIndex];
							offset += row.GetCellCount();
							if (offset > 0)
							{
								this.cachedCellIndex = offset - 1;
								return row.GetCellByIndex(this.cachedCellIndex);
							}
							this.cachedRowIndex--;
						}
						return null;
					}
					else
					{
						this.cachedPosition = position;
						Row row2 = (Row)InnerList[this.cachedRowIndex];
						// remaining is the number of cells after the cursor in its row. Example:
						// cursor at cell 1 of a 3-cell row (position 20), target 24: remaining 1,
						// so offset becomes 3; an empty row is skipped, and in a 5-cell row the
						// result is index 2, which is position 24.
						int remaining = row2.GetCellCount() - this.cachedCellIndex - 1;
						if (remaining >= offset)
						{
							this.cachedCellIndex += offset;
							return row2.GetCellByIndex(this.cachedCellIndex);
						}
						offset -= remaining;
						this.cachedRowIndex++;
						while (this.cachedRowIndex < InnerList.Count)
						{
							row2 = (Row)InnerList[this.cachedRowIndex];
							if (row2.GetCellCount() != 0)
							{
								if (offset <= row2.GetCellCount())
								{
									this.cachedCellIndex = offset - 1;
									return row2.GetCellByIndex(this.cachedCellIndex);
								}
								offset -= row2.GetCellCount();
							}
							this.cachedRowIndex++;
						}
						return null;
					}
				}
			}
			// Used for position 0, for a stale cursor, and when iew(924) is true.
			return FindCellByPosition(position);
		}

		/// <summary>
		/// Gives the row's list position (the insertion point when the row is missing, as
		/// TryFindRow reports it) and the cell's index in that row, or -1. Returns true only when
		/// both the row and the cell exist.
		/// </summary>
		internal bool TryGetCellIndex(int rowIndex, int column, out int index, out int cellIndex)
		{
			cellIndex = -1;
			index = -1;
			bool found = TryFindRow(rowIndex, out index);
			if (found)
			{
				int rowPosition = index;
				cellIndex = ((Row)InnerList[rowPosition]).lCG8vbAyI(column);
				found = (cellIndex != -1);
			}
			return found;
		}

		/// <summary>
		/// Returns the highest row number, or 0 when the list is empty, so an empty list and a lone
		/// row 0 give the same answer.
		/// </summary>
		internal int GetLastRowIndex()
		{
			if (Count == 0)
			{
				return 0;
			}
			return ((Row)InnerList[InnerList.Count - 1]).index;
		}

		/// <summary>
		/// Linear scan for the list position of the first row numbered within startRow..endRow; it
		/// stops at the first row past endRow and returns -1 if none matches.
		/// </summary>
		internal int FindFirstRowInRange(int startRow, int endRow)
		{
			for (int i = 0; i < InnerList.Count; i++)
			{
				Row row = (Row)InnerList[i];
				if (row.index > endRow)
				{
					break;
				}
				if (row.index >= startRow)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Returns true and the row's position on a hit. On a miss it returns false with the
		/// position where inserting keeps the order: 0 for an empty list, and Count for a number
		/// above the last row.
		/// </summary>
		internal bool TryFindRow(int rowIndex, out int index)
		{
			if (Resources2.FeatureFlags.iew(928))
			{
				index = 0;
				return false;
			}
			if (InnerList.Count == 0)
			{
				index = 0;
				return false;
			}
			int middle = 0;
			int low = 0;
			int high = InnerList.Count - 1;
			Row row = (Row)InnerList[high];
			if (row.index == rowIndex)
			{
				index = high;
				return true;
			}
			if (row.index < rowIndex)
			{
				index = high + 1;
				return false;
			}
			// A valid cursor already compares its row, so the search range is cut down to the side
			// of the cursor that can hold rowIndex.
			if (this.IsCacheValid())
			{
				row = (Row)InnerList[this.cachedRowIndex];
				if (row.index == rowIndex)
				{
					index = this.cachedRowIndex;
					return true;
				}
				if (row.index > rowIndex)
				{
					high = this.cachedRowIndex;
				}
				else
				{
					low = this.cachedRowIndex;
				}
			}
			do
			{
				middle = (low + high) / 2;
				int difference = rowIndex - ((Row)InnerList[middle]).index;
				if (difference == 0)
				{
					index = middle;
					return true;
				}
				if (difference < 0)
				{
					high = middle - 1;
				}
				else
				{
					low = middle + 1;
				}
			}
			while (low <= high);
			// As in GetRow, the insertion point is just after the last probe when that probe's row
			// number is lower, and at the probe otherwise.
			if (rowIndex > ((Row)InnerList[middle]).index)
			{
				index = middle + 1;
			}
			else
			{
				index = middle;
			}
			return false;
		}

		/// <summary>
		/// Puts every row of source into this list, either at the insertion point of source's first
		/// row number (startIndex -1) or in place of positions startIndex..endIndex. The same Row
		/// references are inserted; they are not copied. The total drops by the caller's
		/// removedCellCount and rises by each source row's cells.
		/// </summary>
		internal void ReplaceRows(int startIndex, int endIndex, int removedCellCount, RowCollection source)
		{
			if (Resources2.FeatureFlags.iew(932))
			{
				return;
			}
			if (startIndex == -1)
			{
				// The boolean result is ignored; only the position is used, which is either the
				// insertion point or the existing row's place.
				TryFindRow(source.GetRowByIndex(0).index, out startIndex);
				InnerList.InsertRange(startIndex, source.InnerList);
			}
			else
			{
				InnerList.RemoveRange(startIndex, endIndex - startIndex + 1);
				InnerList.InsertRange(startIndex, source.InnerList);
			}
			this.cellCount -= removedCellCount;
			for (int i = 0; i < source.Count; i++)
			{
				this.cellCount += source.GetRowByIndex(i).GetCellCount();
			}
		}

		/// <summary>
		/// Moves rows at or below rowIndex down by count. Shared formulas are detached first, array
		/// formulas that would be split and cells pushed past the last row make the call throw, and
		/// options choose what the new rows inherit from the row above.
		/// </summary>
		internal void InsertRows(int rowIndex, int count, RowInsertOptions.InsertOptions options)
		{
			if (Resources2.FeatureFlags.iew(936))
			{
				ResetCache();
				Hashtable checkedArrays = new Hashtable();
				CellArea cellArea = default(CellArea);
				cellArea.StartRow = rowIndex;
				cellArea.EndRow = rowIndex + count - 1;
				cellArea.StartColumn = 0;
				cellArea.EndColumn = 16383;
				for (int i = 0; i < Count; i++)
				{
					Row rowByIndex = GetRowByIndex(i);
					for (int j = 0; j < rowByIndex.GetCellCount(); j++)
					{
						Cell cellByIndex = rowByIndex.GetCellByIndex(j);
						if (cellByIndex.IsInSharedFormula())
						{
							cellByIndex.DetachSharedFormula();
						}
						else if (cellByIndex.IsInArray)
						{
							int arrayRow;
							int arrayColumn;
							cells.GetWorksheets().GetFormulaManager().ReadFormulaInfo(cellByIndex.GetFormulaData(), out arrayRow, out arrayColumn);
							// Each array is keyed by its anchor, with the column in the high 32
							// bits and the row in the low 32 bits, so it is checked once. Example:
							// row 3, column 2 gives (2<<32)|3.
							long key = ((long)arrayColumn) << 32 | (long)((ulong)arrayRow);
							if (checkedArrays[key] == null)
							{
								Cell cell = cells[arrayRow, arrayColumn];
								CellArea arrayArea = cell.GetArrayFormula().GetRange();
								// Inserting at or above the array's first row, or below its last
								// row, is allowed. With an array on rows 5..8, rowIndex 5 or 9
								// passes and rowIndex 6 throws.
								if (rowIndex <= arrayArea.StartRow || rowIndex > arrayArea.EndRow)
								{
									checkedArrays.Add(key, true);
								}
								else
								{
									throw new CellsException(ExceptionType.InvalidOperator, "Can not insert a row between an array!");
								}
							}
						}
						// Any cell whose content kind is not Value7, in a row that would go past
						// the row limit named in the message, stops the call. Row numbers only
						// change in the next loop, so a throw here leaves them unmoved.
						if (cellByIndex.GetContentKind() != CellKinds.CellErrorCode.Value7 && rowByIndex.index + count > 1048575)
						{
							throw new CellsException(ExceptionType.InvalidOperator, "Can't insert rows, range conflicts with maximum rows in excel");
						}
					}
					// A row that would go past the limit, holding only Value7 cells, is dropped;
					// i-- revisits the position the next row slides into.
					if (rowByIndex.index + count > 1048575)
					{
						RemoveAt(i--);
					}
				}
				// Rows at or after rowIndex are renumbered, and every cell in every row, including
				// rows above the insert point, gets EQMQ03lHS with rowIndex and count.
				for (int i = 0; i < Count; i++)
				{
					Row rowByIndex2 = GetRowByIndex(i);
					if (rowByIndex2.index >= rowIndex)
					{
						rowByIndex2.y60TykDLH(rowByIndex2.index + count);
					}
					for (int j = 0; j < rowByIndex2.GetCellCount(); j++)
					{
						Cell cellByIndex2 = rowByIndex2.GetCellByIndex(j);
						cellByIndex2.EQMQ03lHS(rowIndex, count, cells.GetWorksheet(), true);
					}
				}
				// Each inserted row is created and given DeZcfebE7 with the row above, and only
				// when that row exists.
				if (options.Tw6N0I2t9 && Count != 0 && rowIndex > 0)
				{
					Row previousRow = GetRow(rowIndex - 1, true, false);
					if (previousRow != null)
					{
						for (int k = 0; k < count; k++)
						{
							Row insertedRow = GetRow(rowIndex + k, false, false);
							insertedRow.DeZcfebE7(previousRow);
						}
					}
				}
				if (!options.PCYZn4Wtw)
				{
					return;
				}
				CopyStylesFromRowAbove(rowIndex, count);
			}
		}

		/// <summary>
		/// Copies the style index of each cell in the row above into the same columns of each of
		/// the count inserted rows. Nothing happens at rowIndex 0 or when the row above is missing
		/// or empty.
		/// </summary>
		private void CopyStylesFromRowAbove(int rowIndex, int count)
		{
			if (Resources2.FeatureFlags.iew(940))
			{
				return;
			}
			if (rowIndex <= 0)
			{
				return;
			}
			Hashtable styles = new Hashtable();
			Row row = GetRow(rowIndex - 1, true, false);
			if (row != null)
			{
				for (int i = 0; i < row.GetCellCount(); i++)
				{
					Cell cellByIndex = row.GetCellByIndex(i);
					styles.Add(cellByIndex.Column, cellByIndex.GetStyleIndexOrDefault());
				}
			}
			if (styles.Count == 0)
			{
				return;
			}
			for (int j = 0; j < count; j++)
			{
				// The inserted rows are created here; no cursor adjustment is needed because
				// InsertRows has already reset it.
				row = GetRow(rowIndex + j, false, false);
				foreach (int key in styles.Keys)
				{
					row.DEq1unbZr(key).SetStyleIndex((int)styles[key]);
				}
			}
		}

		/// <summary>
		/// Removes cells in columns column..column+count-1 from every row and moves the rest left
		/// with ShiftColumns(-count). Shared formulas are detached first so no cell depends on a
		/// shared definition while references move.
		/// </summary>
		internal void DeleteColumns(int column, int count)
		{
			if (Resources2.FeatureFlags.iew(944))
			{
				return;
			}
			ResetCache();
			PrepareFormulasForShift();
			int lastColumn = column + count - 1;
			for (int i = 0; i < Count; i++)
			{
				Row rowByIndex = GetRowByIndex(i);
				for (int j = 0; j < rowByIndex.GetCellCount(); j++)
				{
					Cell cellByIndex = rowByIndex.GetCellByIndex(j);
					if (cellByIndex.Column >= column && cellByIndex.Column <= lastColumn)
					{
						// j-- makes the loop revisit the index the next cell slides into.
						rowByIndex.ail(j--);
					}
					else
					{
						cellByIndex.ShiftColumns(column, -count, this.cells.GetWorksheet(), true);
					}
				}
			}
		}

		/// <summary>
		/// Removes rows numbered rowIndex..rowIndex+count-1, renumbers later rows by -count, and
		/// passes -count to every remaining cell. Example: rows 1, 4, 5, 9 with rowIndex 4 and
		/// count 2: positions 1..2 go, row 9 becomes 7, and row 1 keeps its number.
		/// </summary>
		internal void DeleteRows(int rowIndex, int count)
		{
			if (Resources2.FeatureFlags.iew(948))
			{
				int i;
				for (i = 0; i < Count; i++)
				{
					Row rowByIndex = GetRowByIndex(i);
					for (int j = 0; j < rowByIndex.GetCellCount(); j++)
					{
						Cell cellByIndex = rowByIndex.GetCellByIndex(j);
						if (cellByIndex.GetContentKind() == CellKinds.CellErrorCode.Value4)
						{
							cellByIndex.DetachSharedFormula();
						}
					}
				}
				int firstRemoved = -1;
				int lastRemoved = -1;
				int removedCells = 0;
				// Rows being deleted only have their positions and cells recorded; the list is cut
				// after the loop so positions stay valid while it runs.
				for (int k = 0; k < Count; k++)
				{
					Row rowByIndex2 = GetRowByIndex(k);
					if (rowByIndex2.index >= rowIndex)
					{
						if (rowByIndex2.index < rowIndex + count)
						{
							if (firstRemoved == -1)
							{
								firstRemoved = k;
							}
							lastRemoved = k;
							removedCells += GetRowByIndex(k).GetCellCount();
							continue;
						}
						rowByIndex2.y60TykDLH(rowByIndex2.index - count);
					}
					for (int j = 0; j < rowByIndex2.GetCellCount(); j++)
					{
						Cell cellByIndex2 = rowByIndex2.GetCellByIndex(j);
						cellByIndex2.EQMQ03lHS(rowIndex, -count, this.cells.GetWorksheet(), true);
					}
				}
				// The cursor is reset and the total reduced only after the whole run is known; the
				// run is contiguous because rows are sorted.
				if (firstRemoved != -1)
				{
					ResetCache();
					this.cellCount -= removedCells;
					InnerList.RemoveRange(firstRemoved, lastRemoved - firstRemoved + 1);
				}
			}
		}

		/// <summary>
		/// Runs before a shift so that cells for which IsInSharedFormula is true have DetachSharedFormula applied before
		/// references move.
		/// </summary>
		internal void PrepareFormulasForShift()
		{
			foreach (Row row in InnerList)
			{
				for (int i = 0; i < row.GetCellCount(); i++)
				{
					Cell cellByIndex = row.GetCellByIndex(i);
					if (cellByIndex.IsInSharedFormula())
					{
						cellByIndex.DetachSharedFormula();
					}
				}
			}
		}

		/// <summary>
		/// Rows are appended without search and cellCount is overwritten with source's, so the
		/// order and the total are right only when this collection starts empty.
		/// </summary>
		internal void CopyFrom(RowCollection source, CopyOptions options)
		{
			if (Resources2.FeatureFlags.iew(952))
			{
				return;
			}
			foreach (Row row in source.InnerList)
			{
				Row newRow = AppendNewRow(row.index, row.OMrgASfB2().Count);
				newRow.IxhH1MT2o(row, options);
				foreach (Cell cell in row.OMrgASfB2())
				{
					Cell newCell = newRow.aim(cell.Column);
					newCell.aiy(cell, options);
				}
			}
			this.cellCount = source.cellCount;
		}

		/// <summary>
		/// Copies count rows from source starting at sourceRow into this collection starting at
		/// destinationRow; a source row that does not exist clears out the matching destination row
		/// instead.
		/// </summary>
		internal void CopyRows(RowCollection source, int sourceRow, int destinationRow, int count)
		{
			if (Resources2.FeatureFlags.iew(956))
			{
				ResetCache();
				Cells sourceCells = source.cells;
				if (source != this)
				{
					// For a different source, each styled source column whose style differs from
					// the column at the same index here gets sourceCells.aju for every copied
					// source row.
					for (int i = 0; i < sourceCells.Columns.Count; i++)
					{
						Column columnByIndex = sourceCells.Columns.GetColumnByIndex(i);
						if (columnByIndex.HasStyle())
						{
							Column column = this.cells.Columns.FindColumn(columnByIndex.Index);
							if (!columnByIndex.HasSameStyle(column))
							{
								for (int j = 0; j < count; j++)
								{
									sourceCells.aju(sourceRow + j, columnByIndex.Index, false);
								}
							}
						}
					}
				}
				// When source and destination overlap in this same collection with the destination
				// lower down, rows are copied from last to first. Example: rows 2..5 copied to 4:
				// copying row 2 first would overwrite row 4 before row 4 itself was copied to 6.
				if (source == this && sourceRow < destinationRow && sourceRow + count > destinationRow)
				{
					for (int j = count - 1; j >= 0; j--)
					{
						int index = source.IndexOfRow(sourceRow + j);
						if (index != -1)
						{
							Row rowByIndex = source.GetRowByIndex(index);
							int targetRow = j + destinationRow;
							Row row = GetRow(targetRow, false, true);
							row.DeZcfebE7(rowByIndex);
							for (int k = 0; k < rowByIndex.GetCellCount(); k++)
							{
								Cell cellByIndex = rowByIndex.GetCellByIndex(k);
								Cell cell = row.A9AL3P4xs(cellByIndex.Column, false, true);
								cell.Copy(cellByIndex);
							}
						}
						else
						{
							// A missing source row means an existing destination row gets
							// method_21(false) and pgyvkqntG() rather than a copy.
							index = IndexOfRow(destinationRow + j);
							if (index != -1)
							{
								Row rowByIndex2 = GetRowByIndex(index);
								rowByIndex2.method_21(false);
								rowByIndex2.pgyvkqntG();
							}
						}
					}
					return;
				}
				for (int j = 0; j < count; j++)
				{
					int index = source.IndexOfRow(sourceRow + j);
					if (index != -1)
					{
						Row rowByIndex3 = source.GetRowByIndex(index);
						int targetRow2 = j + destinationRow;
						Row row2 = GetRow(targetRow2, false, true);
						row2.DeZcfebE7(rowByIndex3);
						for (int k = 0; k < rowByIndex3.GetCellCount(); k++)
						{
							Cell cellByIndex2 = rowByIndex3.GetCellByIndex(k);
							Cell cell2 = row2.A9AL3P4xs(cellByIndex2.Column, false, true);
							cell2.Copy(cellByIndex2);
						}
					}
					else
					{
						index = IndexOfRow(destinationRow + j);
						if (index != -1)
						{
							Row rowByIndex4 = GetRowByIndex(index);
							rowByIndex4.method_21(false);
							rowByIndex4.pgyvkqntG();
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes this collection's cells in destinationColumn..destinationColumn+count-1, then
		/// copies source cells from sourceColumn..sourceColumn+count-1 into that range, row by row.
		/// </summary>
		internal void CopyColumns(RowCollection source, int sourceColumn, int destinationColumn, int count)
		{
			if (Resources2.FeatureFlags.iew(960))
			{
				Row row = null;
				ResetCache();
				for (int i = 0; i < Count; i++)
				{
					row = GetRowByIndex(i);
					for (int j = 0; j < row.GetCellCount(); j++)
					{
						Cell cell = (Cell)row.OMrgASfB2()[j];
						// Cells are in column order, so the scan stops at the first column past
						// the destination range.
						if (cell.Column >= destinationColumn)
						{
							if (cell.Column >= destinationColumn + count)
							{
								break;
							}
							row.ail(j--);
						}
					}
				}
				for (int i = 0; i < source.Count; i++)
				{
					row = source.GetRowByIndex(i);
					// For a styled source row every column in the range is written: an existing
					// cell is copied, and a missing cell becomes a new cell carrying the row's
					// style.
					if (row.HasStyle())
					{
						for (int j = 0; j < count; j++)
						{
							Cell cellOrNull = row.GetCellOrNull(sourceColumn + j);
							if (cellOrNull != null)
							{
								Cell cell2 = GetCell(cellOrNull.Row, destinationColumn + j, false, false, true);
								cell2.Copy(cellOrNull);
							}
							else if (row.HasStyle())
							{
								Cell cell3 = GetCell(row.index, destinationColumn + j, false, false, true);
								// The raw style index is reused only when both collections share
								// one WorksheetCollection; otherwise the Style object is applied.
								if (this.cells.GetWorksheets() == source.cells.GetWorksheets())
								{
									cell3.SetStyleIndex(row.GetStoredStyleIndex());
								}
								else
								{
									cell3.SetCellStyle(row.Style);
								}
							}
						}
					}
					else
					{
						for (int j = 0; j < row.GetCellCount(); j++)
						{
							Cell cell4 = (Cell)row.OMrgASfB2()[j];
							if (cell4.Column >= sourceColumn)
							{
								if (cell4.Column >= sourceColumn + count)
								{
									break;
								}
								// An unstyled row copies only existing cells, keeping their
								// offset. Example: sourceColumn 2, destinationColumn 10: a cell in
								// column 4 lands in column 12.
								Cell cell5 = GetCell(cell4.Row, destinationColumn + cell4.Column - sourceColumn, false, false, true);
								cell5.Copy(cell4);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Moves every cell at or right of column right by count. Every formula cell is detached
		/// first, and a cell pushed past column 16383 throws unless its content kind is Value7, in
		/// which case it is removed.
		/// </summary>
		internal void InsertColumns(int column, int count)
		{
			if (Resources2.FeatureFlags.iew(964))
			{
				return;
			}
			ResetCache();
			for (int i = 0; i < Count; i++)
			{
				Row rowByIndex = GetRowByIndex(i);
				for (int j = 0; j < rowByIndex.GetCellCount(); j++)
				{
					Cell cellByIndex = rowByIndex.GetCellByIndex(j);
					if (cellByIndex.IsFormula)
					{
						cellByIndex.DetachSharedFormula();
					}
					if (cellByIndex.Column + count > 16383)
					{
						if (cellByIndex.GetContentKind() != CellKinds.CellErrorCode.Value7)
						{
							throw new CellsException(ExceptionType.InvalidOperator, "Can't inert column out of bound!");
						}
						rowByIndex.ail(j--);
					}
				}
			}
			// The shift happens only after the bound check has passed for all rows, so a throw
			// leaves column positions unmoved.
			for (int i = 0; i < Count; i++)
			{
				Row rowByIndex2 = GetRowByIndex(i);
				for (int j = 0; j < rowByIndex2.GetCellCount(); j++)
				{
					Cell cellByIndex2 = rowByIndex2.GetCellByIndex(j);
					cellByIndex2.ShiftColumns(column, count, cells.GetWorksheet(), true);
				}
			}
		}

		/// <summary>
		/// Opens count rows or columns inside area, moving cells below it (Down) or to its right
		/// (Right), and moves styles and array formula ranges along. Any other shift type throws.
		/// </summary>
		internal void InsertRange(CellArea area, int count, ShiftType shiftType, Worksheet sheet, bool option)
		{
			if (Resources2.FeatureFlags.iew(968))
			{
				return;
			}
			PrepareFormulasForShift();
			int index = -1;
			ResetCache();
			ColumnCollection columns = cells.Columns;
			switch (shiftType)
			{
			case ShiftType.Down:
			{
				Column[] areaColumns = new Column[area.EndColumn - area.StartColumn + 1];
				for (int i = area.StartColumn; i <= area.EndColumn; i++)
				{
					index = columns.qj1L5l5M9(i);
					if (index != -1)
					{
						areaColumns[i - area.StartColumn] = columns.GetColumnByIndex(index);
					}
				}
				// Walks every row number from the last row up to 0, one by one, so each target row
				// below is filled before its own cells move. Each step costs a GetRow search.
				int rowIndex = GetLastRowIndex();
				while (rowIndex >= 0)
				{
					Row row = GetRow(rowIndex, true, false);
					// Rows above the area only have their cells adjusted through r8KrOFpty;
					// nothing moves.
					if (rowIndex < area.StartRow)
					{
						if (row != null)
						{
							for (int k = 0; k < row.GetCellCount(); k++)
							{
								Cell cellByIndex = row.GetCellByIndex(k);
								cellByIndex.r8KrOFpty(area, count, sheet, true);
							}
						}
					}
					else
					{
						int targetRowIndex = rowIndex + count;
						Row targetRow = GetRow(targetRowIndex, false, true);
						// A number with no row leaves the area columns of a styled target row set
						// to style index 15, with air() called on each cell.
						if (row == null)
						{
							if (targetRow != null && targetRow.HasStyle())
							{
								for (int k = area.StartColumn; k <= area.EndColumn; k++)
								{
									Cell cell = targetRow.A9AL3P4xs(k, false, true);
									cell.SetStyleIndex(15);
									cell.air();
								}
							}
						}
						else
						{
							int first = -1;
							int last = -1;
							// When row.aip(targetRow) is true, area-column cells are copied into
							// the target row and removed from this row as one run first..last, and
							// other cells are adjusted in place.
							if (row.aip(targetRow))
							{
								for (int k = 0; k < row.GetCellCount(); k++)
								{
									Cell cellByIndex2 = row.GetCellByIndex(k);
									if (cellByIndex2.Column >= area.StartColumn && cellByIndex2.Column <= area.EndColumn)
									{
										if (first == -1)
										{
											first = k;
										}
										last = k;
										cellByIndex2.r8KrOFpty(area, count, sheet, true);
										Cell cell2 = targetRow.DEq1unbZr(cellByIndex2.Column);
										cell2.Copy(cellByIndex2);
									}
									else
									{
										cellByIndex2.r8KrOFpty(area, count, sheet, true);
									}
								}
								if (first != -1)
								{
									row.lnCZsL8bo(first, last - first + 1);
								}
							}
							else
							{
								// Otherwise every area column of the target row is written, either
								// with the copied cell or with the row's stored style (15 without
								// one), before the source cells in the area are removed.
								for (int k = area.StartColumn; k <= area.EndColumn; k++)
								{
									Cell cellOrNull = row.GetCellOrNull(k);
									Cell cell3 = targetRow.DEq1unbZr(k);
									if (cellOrNull == null)
									{
										cell3.SetStyleIndex((!row.HasStyle()) ? 15 : row.GetStoredStyleIndex());
									}
									else
									{
										cellOrNull.r8KrOFpty(area, count, sheet, true);
										cell3.Copy(cellOrNull);
									}
								}
								row.RemoveCells(area.StartColumn, area.EndColumn);
								for (int k = 0; k < row.GetCellCount(); k++)
								{
									Cell cellByIndex3 = row.GetCellByIndex(k);
									cellByIndex3.r8KrOFpty(area, count, sheet, true);
								}
							}
						}
					}
					rowIndex--;
				}
				break;
			}
			case ShiftType.Right:
				// Column objects at or right of the area's start get FillColumnStyle over the
				// area's rows when the column count places to the left is missing, or when the one
				// count places to the right is absent or styled differently, as searched by
				// columns.bor in narrow position windows.
				for (int i = 0; i < columns.Count; i++)
				{
					Column columnByIndex = columns.GetColumnByIndex(i);
					if (columnByIndex.Index >= area.StartColumn)
					{
						if (columnByIndex.HasStyle() && area.StartColumn + count <= columnByIndex.Index)
						{
							int sourceColumn = columnByIndex.Index - count;
							index = columns.bor(sourceColumn, (i - count < 0) ? 0 : (i - count), i - 1);
							if (index == -1)
							{
								FillColumnStyle(area, null, sourceColumn);
							}
						}
						if (columnByIndex.Index + count <= 255)
						{
							index = columns.bor(columnByIndex.Index + count, i + 1, (i + count >= columns.Count) ? (columns.Count - 1) : (i + count));
							Column column = null;
							if (index != -1)
							{
								column = columns.GetColumnByIndex(index);
							}
							if (!columnByIndex.HasSameStyle(column))
							{
								FillColumnStyle(area, columnByIndex, columnByIndex.Index);
							}
						}
					}
				}
				index = 0;
				while (index < Count)
				{
					Row rowByIndex = GetRowByIndex(index);
					for (int i = 0; i < rowByIndex.GetCellCount(); i++)
					{
						Cell cellByIndex = rowByIndex.GetCellByIndex(i);
						// An array formula lying wholly within the area's rows and starting at or
						// right of its first column has its range moved right by count before the
						// cells are shifted.
						if (cellByIndex.IsArrayHeader)
						{
							CellArea arrayArea = cellByIndex.GetArrayFormula().GetRange();
							if (area.StartRow <= arrayArea.StartRow && area.EndRow >= arrayArea.EndRow && area.StartColumn <= arrayArea.StartColumn)
							{
								arrayArea.StartColumn = arrayArea.StartColumn + count;
								arrayArea.EndColumn = arrayArea.EndColumn + count;
								cellByIndex.GetArrayFormula().SetArea(arrayArea);
							}
						}
					}
					index++;
				}
				index = 0;
				while (index < Count)
				{
					Row rowByIndex2 = GetRowByIndex(index);
					for (int i = 0; i < rowByIndex2.GetCellCount(); i++)
					{
						Cell cellByIndex2 = rowByIndex2.GetCellByIndex(i);
						cellByIndex2.i8WM6N85F(area, count, sheet, true);
					}
					index++;
				}
				break;
			default:
				throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(25950));
			}
		}

		/// <summary>
		/// Removes the rectangle and moves cells left (Left) or up (Up), or only clears contents
		/// (None). Returns the width or height removed, or 0 for None. Example: Left over columns
		/// 3..5 returns 3.
		/// </summary>
		internal int DeleteRange(int startRow, int startColumn, int endRow, int endColumn, ShiftType shiftType, Worksheet sheet, bool option)
		{
			if (Resources2.FeatureFlags.iew(972))
			{
				return 0;
			}
			ResetCache();
			for (int i = 0; i < Count; i++)
			{
				Row rowByIndex = GetRowByIndex(i);
				for (int j = 0; j < rowByIndex.GetCellCount(); j++)
				{
					Cell cellByIndex = rowByIndex.GetCellByIndex(j);
					if (cellByIndex.GetContentKind() == CellKinds.CellErrorCode.Value4)
					{
						cellByIndex.DetachSharedFormula();
					}
				}
			}
			int shift = 0;
			CellArea cellArea = default(CellArea);
			cellArea.StartRow = startRow;
			cellArea.StartColumn = startColumn;
			cellArea.EndRow = endRow;
			cellArea.EndColumn = endColumn;
			switch (shiftType)
			{
			case ShiftType.Left:
			{
				shift = endColumn - startColumn + 1;
				ColumnCollection columns = cells.Columns;
				if (columns.Count > 0)
				{
					int columnPosition = columns.Count - 1;
					// Column objects are walked from right to left, stopping at the first one left
					// of startColumn.
					while (columnPosition >= 0)
					{
						Column columnByIndex = columns.GetColumnByIndex(columnPosition);
						if (columnByIndex.Index < startColumn)
						{
							break;
						}
						if (columnByIndex.HasStyle())
						{
							if (columnByIndex.Index > endColumn)
							{
								int targetColumn = columnByIndex.Index - shift;
								int targetPosition = columns.bor(targetColumn, 0, columnPosition);
								if (targetPosition != -1)
								{
									Column column = columns.GetColumnByIndex(targetPosition);
									if (!columnByIndex.HasSameStyle(column))
									{
										FillColumnStyle(cellArea, columnByIndex, columnByIndex.Index);
									}
								}
								else
								{
									FillColumnStyle(cellArea, columnByIndex, columnByIndex.Index);
								}
							}
							// searchEnd keeps the search window within the column list.
							int searchEnd = (columnPosition + shift < columns.Count) ? (columnPosition + shift) : (columns.Count - 1);
							int shiftedColumn = columnByIndex.Index + shift;
							if (shiftedColumn <= 16383)
							{
								int shiftedPosition = columns.bor(shiftedColumn, columnPosition, searchEnd);
								if (shiftedPosition == -1)
								{
									FillColumnStyle(cellArea, null, shiftedColumn);
								}
								else
								{
									Column columnByIndex2 = columns.GetColumnByIndex(shiftedPosition);
									if (!columnByIndex2.HasStyle())
									{
										FillColumnStyle(cellArea, null, shiftedColumn);
									}
								}
							}
						}
						columnPosition--;
					}
				}
				for (int i = 0; i < Count; i++)
				{
					Row rowByIndex2 = GetRowByIndex(i);
					int first = -1;
					int last = -1;
					for (int j = 0; j < rowByIndex2.GetCellCount(); j++)
					{
						Cell cellByIndex2 = rowByIndex2.GetCellByIndex(j);
						// Cells for which ais returns true mark the span removed afterwards, from
						// the first such cell to the last.
						if (cellByIndex2.ais(cellArea, shift, cells.GetWorksheet(), true))
						{
							if (first == -1)
							{
								first = j;
							}
							last = j;
						}
					}
					if (first != -1)
					{
						rowByIndex2.lnCZsL8bo(first, last - first + 1);
					}
				}
				break;
			}
			case ShiftType.None:
				cells.ClearContents(startRow, startColumn, endRow, endColumn);
				return shift;
			case ShiftType.Up:
			{
				shift = endRow - startRow + 1;
				// Rows are walked from the last one up, stopping at startRow, and styles are
				// preserved the same way as in the Left case.
				for (int rowPosition = Count - 1; rowPosition >= 0; rowPosition--)
				{
					Row rowByIndex3 = GetRowByIndex(rowPosition);
					if (rowByIndex3.index <= startRow)
					{
						break;
					}
					if (rowByIndex3.HasStyle())
					{
						if (rowByIndex3.index > endRow)
						{
							int targetRow = rowByIndex3.index - shift;
							int targetPosition = IndexOfRow(targetRow, 0, rowPosition);
							if (targetPosition != -1)
							{
								Row rowByIndex4 = GetRowByIndex(targetPosition);
								if (!rowByIndex3.aip(rowByIndex4))
								{
									FillRowStyle(cellArea, rowByIndex3, rowByIndex3.index);
								}
							}
							else
							{
								FillRowStyle(cellArea, rowByIndex3, rowByIndex3.index);
							}
						}
						int searchEnd = (rowPosition + shift < Count) ? (rowPosition + shift) : (Count - 1);
						int shiftedRow = rowByIndex3.index + shift;
						int shiftedPosition = IndexOfRow(shiftedRow, rowPosition, searchEnd);
						if (shiftedPosition == -1)
						{
							FillRowStyle(cellArea, null, shiftedRow);
						}
						else
						{
							Row rowByIndex5 = GetRowByIndex(shiftedPosition);
							if (!rowByIndex5.HasStyle())
							{
								FillRowStyle(cellArea, null, shiftedRow);
							}
						}
					}
				}
				for (int rowPosition = 0; rowPosition < Count; rowPosition++)
				{
					Row rowByIndex6 = GetRowByIndex(rowPosition);
					// GetRow may insert the target row, which has a lower number, before this one
					// and push this row one place right; rowPosition++ keeps the loop from
					// revisiting it. Example: current row at position 5, target inserted at 3:
					// this row is now at 6 and the next step goes to 7.
					int countBefore = Count;
					Row targetRow = null;
					int first = -1;
					int last = -1;
					int result = 0;
					for (int j = 0; j < rowByIndex6.GetCellCount(); j++)
					{
						Cell cellByIndex5 = rowByIndex6.GetCellByIndex(j);
						// For result 1 the cell's style and content go into the target row; for
						// result 1 or 2 the cell joins the span removed from this row.
						result = cellByIndex5.y60TykDLH(cellArea, shift, cells.GetWorksheet(), true);
						if (result == 1)
						{
							if (first == -1)
							{
								first = j;
							}
							last = j;
							if (targetRow == null)
							{
								targetRow = GetRow(rowByIndex6.index - shift, false, true);
								if (countBefore != Count)
								{
									rowPosition++;
								}
							}
							Cell cell4 = targetRow.A9AL3P4xs(cellByIndex5.Column, false, true);
							cell4.SetStyleIndex(cellByIndex5.GetStyleIndex());
							cell4.content = cellByIndex5.content;
						}
						else if (result == 2)
						{
							if (first == -1)
							{
								first = j;
							}
							last = j;
						}
					}
					if (first != -1)
					{
						rowByIndex6.lnCZsL8bo(first, last - first + 1);
					}
				}
				break;
			}
			}
			return shift;
		}

		/// <summary>
		/// Creates cells in row rowIndex across the area's columns with default styling, and only
		/// where the result still has style index -1 sets 15 (no source row) or the source row's
		/// stored style.
		/// </summary>
		private void FillRowStyle(CellArea area, Row sourceRow, int rowIndex)
		{
			for (int i = area.StartColumn; i <= area.EndColumn; i++)
			{
				Cell cell = GetCell(rowIndex, i, false, true, true);
				if (cell.GetStyleIndex() == -1)
				{
					if (sourceRow == null)
					{
						cell.SetStyleIndex(15);
					}
					else if (sourceRow.HasStyle())
					{
						cell.SetStyleIndex(sourceRow.GetStoredStyleIndex());
					}
				}
			}
		}

		/// <summary>
		/// Same as FillRowStyle but down one column across the area's rows, taking the style from
		/// sourceColumn.
		/// </summary>
		private void FillColumnStyle(CellArea area, Column sourceColumn, int column)
		{
			for (int i = area.StartRow; i <= area.EndRow; i++)
			{
				Cell cell = GetCell(i, column, false, true, true);
				if (cell.GetStyleIndex() == -1)
				{
					if (sourceColumn == null)
					{
						cell.SetStyleIndex(15);
					}
					else if (sourceColumn.HasStyle())
					{
						cell.SetStyleIndex(sourceColumn.GetStyleIndex());
					}
				}
			}
		}

		/// <summary>
		/// Replaces formulas that ReferencesOtherWorkbook reports with their current value through
		/// PutValue(cell.Value).
		/// </summary>
		internal void ConvertFormulasToValues(ArrayList sheets)
		{
			if (Resources2.FeatureFlags.iew(976))
			{
				WorksheetCollection worksheetCollection = cells.GetWorksheets();
				Cell cell = null;
				for (int i = 0; i < Count; i++)
				{
					Row rowByIndex = GetRowByIndex(i);
					for (int j = 0; j < rowByIndex.GetCellCount(); j++)
					{
						cell = rowByIndex.GetCellByIndex(j);
						if (cell.IsFormula)
						{
							if (cell.GetArrayFormula() != null)
							{
								ArrayFormulas.ArrayFormula arrayFormula = cell.GetArrayFormula();
								byte[] formula = arrayFormula.GetTokens();
								if (FormulaReferenceShifting.FormulaEvaluator.ReferencesOtherWorkbook(formula, -1, -1, worksheetCollection))
								{
									CellArea cellArea = arrayFormula.GetRange();
									// When IsArray is true, every cell in the range is converted.
									// Otherwise only formula cells flagged 1 whose recorded row
									// and column equal the owner cell's are converted.
									if (arrayFormula.IsArray())
									{
										for (int k = cellArea.StartRow; k <= cellArea.EndRow; k++)
										{
											for (int l = cellArea.StartColumn; l <= cellArea.EndColumn; l++)
											{
												cell = GetCell(k, l, true, false, false);
												if (cell != null)
												{
													cell.PutValue(cell.Value);
												}
											}
										}
									}
									else
									{
										int ownerRow = cell.Row;
										int ownerColumn = cell.Column;
										for (int m = cellArea.StartRow; m <= cellArea.EndRow; m++)
										{
											Row row = GetRow(m, true, false);
											if (row != null)
											{
												for (int n = cellArea.StartColumn; n <= cellArea.EndColumn; n++)
												{
													cell = row.GetCellOrNull(n);
													if (cell != null && cell.IsFormula)
													{
														formula = cell.GetFormulaData();
														if (worksheetCollection.GetFormulaManager().HasFormulaFlag(1, formula))
														{
															int referencedColumn;
															int referencedRow;
															worksheetCollection.GetFormulaManager().ReadFormulaInfo(formula, out referencedRow, out referencedColumn);
															if (referencedRow == ownerRow && referencedColumn == ownerColumn)
															{
																cell.PutValue(cell.Value);
															}
														}
													}
												}
											}
										}
									}
								}
							}
							else
							{
								byte[] cellFormulaBytes = cell.GetFormulaData();
								if (FormulaReferenceShifting.FormulaEvaluator.ReferencesOtherWorkbook(cellFormulaBytes, -1, -1, worksheetCollection))
								{
									cell.PutValue(cell.Value);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Walks rows from the last one, dropping rows numbered above 65535 and cells beyond column
		/// 255; when no row is within the row limit the whole collection is cleared.
		/// </summary>
		internal void TrimToLegacyLimits()
		{
			if (Resources2.FeatureFlags.iew(980))
			{
				return;
			}
			Row row = null;
			Cell cell = null;
			bool foundRowInLimit = false;
			bool hasCellInLimit = false;
			ResetCache();
			int removedCells = 0;
			for (int i = Count - 1; i >= 0; i--)
			{
				row = GetRowByIndex(i);
				if (row.index <= 65535)
				{
					if (!foundRowInLimit)
					{
						// The rows after the first in-limit row found from the end form one run
						// and are cut at once, with the cells counted so far taken off the total.
						if (i != Count - 1)
						{
							this.cellCount -= removedCells;
							InnerList.RemoveRange(i + 1, Count - i - 1);
						}
						foundRowInLimit = true;
					}
					hasCellInLimit = false;
					// Cells are scanned from the right; everything after the rightmost cell within
					// the column limit goes as one run. Example: columns 10, 200, 300, 400 give
					// j=1, and 2 cells are removed from index 2.
					for (int j = row.GetCellCount() - 1; j >= 0; j--)
					{
						cell = row.GetCellByIndex(j);
						if (cell.Column <= 255)
						{
							hasCellInLimit = true;
							if (j != row.GetCellCount() - 1)
							{
								removedCells += row.GetCellCount() - j - 1;
								row.lnCZsL8bo(j + 1, row.GetCellCount() - j - 1);
							}
							break;
						}
					}
					if (!hasCellInLimit)
					{
						removedCells += row.GetCellCount();
						row.pgyvkqntG();
					}
				}
				else
				{
					removedCells += row.GetCellCount();
					row.pgyvkqntG();
				}
			}
			if (!foundRowInLimit)
			{
				Clear();
			}
		}

		/// <summary>
		/// Returns the highest row number holding a cell whose content kind is not Value7, or -1.
		/// </summary>
		internal int GetMaxDataRow()
		{
			for (int i = Count - 1; i >= 0; i--)
			{
				Row rowByIndex = GetRowByIndex(i);
				for (int j = rowByIndex.OMrgASfB2().Count - 1; j >= 0; j--)
				{
					Cell cell = (Cell)rowByIndex.OMrgASfB2()[j];
					if (cell.GetContentKind() != CellKinds.CellErrorCode.Value7)
					{
						return rowByIndex.index;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Returns the lowest such row number, scanning rows from the first.
		/// </summary>
		internal int GetMinDataRow()
		{
			for (int i = 0; i < Count; i++)
			{
				Row rowByIndex = GetRowByIndex(i);
				for (int j = rowByIndex.OMrgASfB2().Count - 1; j >= 0; j--)
				{
					Cell cell = (Cell)rowByIndex.OMrgASfB2()[j];
					if (cell.GetContentKind() != CellKinds.CellErrorCode.Value7)
					{
						return rowByIndex.index;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Returns the highest row number for which method_1() is true, or defaultRow if there is
		/// none.
		/// </summary>
		internal int GetLastFlaggedRow(int defaultRow)
		{
			for (int i = Count - 1; i >= 0; i--)
			{
				Row rowByIndex = GetRowByIndex(i);
				if (rowByIndex.method_1())
				{
					return rowByIndex.index;
				}
			}
			return defaultRow;
		}

		/// <summary>
		/// Returns the highest column holding a cell whose kind is not Value7, or -1 (0 when
		/// iew(984) is true). Each row is scanned from the right and stops once it drops below the
		/// current maximum. Example: a row with columns 2, 5, 7, where 7 is Value7, gives 5; a
		/// later row with columns 1, 3 stops at once.
		/// </summary>
		internal int GetMaxDataColumn()
		{
			if (Resources2.FeatureFlags.iew(984))
			{
				return 0;
			}
			int maxColumn = -1;
			for (int i = 0; i < Count; i++)
			{
				Row rowByIndex = GetRowByIndex(i);
				ArrayList rowCells = rowByIndex.OMrgASfB2();
				for (int j = rowCells.Count - 1; j >= 0; j--)
				{
					Cell cell = (Cell)rowCells[j];
					if (cell.Column < maxColumn)
					{
						break;
					}
					if (cell.GetContentKind() != CellKinds.CellErrorCode.Value7)
					{
						maxColumn = cell.Column;
						break;
					}
				}
			}
			return maxColumn;
		}

		/// <summary>
		/// Returns the lowest such column, or -1 when none is found. Each row is scanned from the
		/// left and stops once a column exceeds the current minimum.
		/// </summary>
		internal int GetMinDataColumn()
		{
			if (Resources2.FeatureFlags.iew(988))
			{
				return 0;
			}
			int minColumn = int.MaxValue;
			for (int i = 0; i < Count; i++)
			{
				Row rowByIndex = GetRowByIndex(i);
				for (int j = 0; j < rowByIndex.OMrgASfB2().Count; j++)
				{
					Cell cell = (Cell)rowByIndex.OMrgASfB2()[j];
					if (cell.GetContentKind() != CellKinds.CellErrorCode.Value7)
					{
						if (cell.Column < minColumn)
						{
							minColumn = cell.Column;
						}
						break;
					}
					if (cell.Column > minColumn)
					{
						break;
					}
				}
			}
			if (minColumn == int.MaxValue)
			{
				return -1;
			}
			return minColumn;
		}

		/// <summary>
		/// Owning Cells object, which provides default row height, default styles, columns and the
		/// worksheet.
		/// </summary>
		internal Cells cells;

		/// <summary>
		/// Total cells across all rows. It bounds every position lookup, so each path that adds or
		/// removes cells must keep it in step.
		/// </summary>
		internal int cellCount;

		/// <summary>
		/// Row-major position of the cursor cell, or -1 when no cursor is set.
		/// </summary>
		internal int cachedPosition;

		/// <summary>
		/// List position of the cursor's row; it has to move whenever rows are inserted before it.
		/// </summary>
		internal int cachedRowIndex;

		/// <summary>
		/// Index of the cursor cell within its row.
		/// </summary>
		internal int cachedCellIndex;
	}
}
