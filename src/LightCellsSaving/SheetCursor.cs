/*
 * Merges the rows and cells that a LightCellsDataProvider asks for with the rows and cells already
 * stored, walking both in ascending index order. NextRow takes the provider's next row index and
 * moves a forward-only row enumerator to a stored row with that index; if none is stored, it hands
 * out a reused empty row. NextCell does the same within the current row's cells and falls back to
 * a shared cell state. Both throw when an index does not increase, because the enumerators cannot
 * move backward. NextRow must run before the NextCell calls for its row, since it resets the cell
 * lookahead, the last column and the cached row style.
 */
using System;
using System.Collections;
namespace LightCellsSaving
{
    internal class SheetCursor : RowCursors.RowCursorBase
    {
        /// <summary>
        /// Inclusive upper bound: a larger row index ends the rows, the same as a negative one.
        /// </summary>
        private readonly int maxRow;

        private readonly short maxColumn;

        private IEnumerator rowEnumerator;

        private IEnumerator cellEnumerator;

        private Aspose.Cells.LightCellsDataProvider provider;

        /// <summary>
        /// Reused for every row index with no stored row, and reset and reindexed each time.
        /// </summary>
        private StyledRows.StyledRow emptyRow;

        /// <summary>
        /// Shared cell returned for any column with no stored cell; its column and flags are
        /// overwritten on each such call.
        /// </summary>
        private CellStates.CellState cellState;

        /// <summary>
        /// Lookahead: the stored row the enumerator last produced and that is not yet consumed, or
        /// null when stored rows are used up.
        /// </summary>
        private Aspose.Cells.Row nextRow;

        private Aspose.Cells.Cell nextCell;

        /// <summary>
        /// Column of nextCell, or -1 when the current row has no further stored cells; NextCell
        /// tests this rather than nextCell.
        /// </summary>
        private int nextCellColumn;

        private int lastRow;

        private int lastColumn;

        private CellStyleIndexing.ColumnIndexMap styleIndexMap;

        /// <summary>
        /// Style index of the current row, -1 until the first cell without a stored cell computes
        /// it.
        /// </summary>
        private int rowStyleIndex;

        public Aspose.Cells.Row NextRow()
        {
            int rowIndex = provider.NextRow();
            if (rowIndex < 0 || rowIndex > maxRow)
            {
                return null;
            }
            // Example: after row 3, a request for 3 or 2 throws, because the enumerator has
            // already moved past those rows.
            if (rowIndex <= lastRow)
            {
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, "Invalid file format - Rows are not sorted.");
            }
            lastRow = rowIndex;
            Aspose.Cells.Row row = null;
            if (nextRow != null)
            {
                if (rowIndex == nextRow.Index)
                {
                    row = nextRow;
                }
                else if (rowIndex > nextRow.Index)
                {
                    // Skips stored rows below rowIndex. If it passes rowIndex without an exact match,
                    // nextRow keeps that later row for a future call and row stays null.
                    while (rowEnumerator.MoveNext())
                    {
                        nextRow = (Aspose.Cells.Row)rowEnumerator.Current;
                        if (nextRow.Index > rowIndex)
                        {
                            break;
                        }
                        if (nextRow.Index == rowIndex)
                        {
                            row = nextRow;
                            break;
                        }
                    }
                }
                // On a match, advance the lookahead so the next call starts after this row, then
                // prime the cell enumerator with its first cell or mark the row as having none.
                if (row != null)
                {
                    if (rowEnumerator.MoveNext())
                    {
                        nextRow = (Aspose.Cells.Row)rowEnumerator.Current;
                    }
                    else
                    {
                        nextRow = null;
                    }
                    cellEnumerator = row.GetEnumerator();
                    if (cellEnumerator.MoveNext())
                    {
                        nextCell = (Aspose.Cells.Cell)cellEnumerator.Current;
                        nextCellColumn = nextCell.Column;
                    }
                    else
                    {
                        cellEnumerator = null;
                        nextCell = null;
                        nextCellColumn = -1;
                    }
                }
            }
            // Example: stored rows 2 and 7 and a request for 5: the loop stops at 7, which stays
            // in nextRow, and row 5 is served by the empty row.
            if (row == null)
            {
                emptyRow.Reset();
                emptyRow.SetIndex(rowIndex);
                row = emptyRow;
                cellEnumerator = null;
                nextCell = null;
                nextCellColumn = -1;
            }
            // Per-row state starts fresh so that column order and row style are checked anew for
            // this row.
            lastColumn = -1;
            rowStyleIndex = -1;
            cellState.Row = row;
            cellState.SetRow((ushort)rowIndex);
            provider.StartRow(row);
            return row;
        }

        public Aspose.Cells.Cell NextCell()
        {
            int columnIndex = provider.NextCell();
            // A column that is out of range returns null and leaves lastColumn unchanged.
            if (columnIndex >= 0 && columnIndex <= maxColumn)
            {
                if (columnIndex <= lastColumn)
                {
                    throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, "Invalid file format - Cells are not sorted.");
                }
                lastColumn = columnIndex;
                Aspose.Cells.Cell cell = null;
                // Same lookahead walk as NextRow, over the current row's cells by column.
                if (nextCellColumn > -1)
                {
                    if (columnIndex == nextCellColumn)
                    {
                        cell = nextCell;
                    }
                    else if (columnIndex > nextCellColumn)
                    {
                        while (cellEnumerator.MoveNext())
                        {
                            nextCell = (Aspose.Cells.Cell)cellEnumerator.Current;
                            nextCellColumn = nextCell.Column;
                            if (nextCellColumn > columnIndex)
                            {
                                break;
                            }
                            if (nextCellColumn == columnIndex)
                            {
                                cell = nextCell;
                                break;
                            }
                        }
                    }
                    if (cell != null)
                    {
                        if (cellEnumerator.MoveNext())
                        {
                            nextCell = (Aspose.Cells.Cell)cellEnumerator.Current;
                            nextCellColumn = nextCell.Column;
                        }
                        else
                        {
                            nextCell = null;
                            nextCellColumn = -1;
                        }
                    }
                }
                // No stored cell in this column, so the shared cell state stands in for it.
                if (cell == null)
                {
                    cell = cellState;
                    cellState.SetColumn(columnIndex);
                    cellState.IsGatherString = provider.IsGatherString();
                    // The row style is computed once per row: a StyledRow's index is used as it
                    // is, while any other row's index is translated through styleIndexMap.
                    if (rowStyleIndex < 0)
                    {
                        if (cellState.Row is StyledRows.StyledRow)
                        {
                            rowStyleIndex = cellState.Row.GetStyleIndex();
                        }
                        else
                        {
                            rowStyleIndex = styleIndexMap.Map(cellState.Row.GetStyleIndex());
                        }
                    }
                    cellState.StyleIndex = rowStyleIndex;
                }
                provider.StartCell(cell);
                return cell;
            }
            return null;
        }
    }
}
