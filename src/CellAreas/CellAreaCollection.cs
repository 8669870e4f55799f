/*
 * Holds rectangular cell areas as boxed CellArea values with inclusive bounds, and keeps them in
 * step with sheet edits. Lookups scan the list in order and take the first area that holds a cell.
 * Merging tests the new bounds against existing entries through RangeShifter.TqnLV8mgd. It then
 * moves the first non-blank value of the block into its top-left cell and clears the other
 * non-blank cells through the given Cells. Deletes, shifts, moves and copies rewrite or drop
 * entries, and every changed CellArea copy is written back into the list because CellArea is a
 * value type.
 */
namespace CellAreas
{
    using System;
    using System.Collections;
    using Aspose.Cells;

    [System.Reflection.DefaultMember("Item")]
    internal class CellAreaCollection : CollectionBase
    {
        [System.Runtime.CompilerServices.SpecialName]
        public CellArea GetCellArea(int index)
        {
            // ArrayList throws ArgumentOutOfRangeException for an index outside 0..Count-1. The
            // cast unboxes a copy, so changing the returned value leaves the stored area as it
            // was.
            return (CellArea)base.InnerList[index];
        }

        internal CellArea GetArea(int index)
        {
            return GetCellArea(index);
        }

        /// <summary>
        /// Whether one of the areas holds the cell at row and column.
        /// </summary>
        internal bool MEi8hB753(int row, int column)
        {
            return ContainsCell(row, column);
        }

        /// <summary>
        /// Appends as given, with no check for overlap or duplicates, unlike MergeArea.
        /// </summary>
        internal void AddArea(CellArea area)
        {
            base.InnerList.Add(area);
        }

        internal void SetAreaAt(int index, CellArea area)
        {
            base.InnerList[index] = area;
        }

        /// <summary>
        /// Each area is passed to RangeShifter.cnsZcMBPg with the deleted row span. When that call
        /// sets blExist, the area is removed; otherwise the returned value replaces the stored one.
        /// </summary>
        internal void DeleteRows(int startRow, int totalRows)
        {
            if (base.InnerList.Count != 0)
            {
                for (int i = 0; i < base.InnerList.Count; i++)
                {
                    CellArea area = (CellArea)base.InnerList[i];
                    bool blExist = false;
                    area = RangeShifting.RangeShifter.cnsZcMBPg(area, startRow, totalRows, ref blExist);
                    if (blExist)
                    {
                        base.InnerList.RemoveAt(i);
                        // Stepping i back after RemoveAt keeps the entry that slid into slot i
                        // from being skipped.
                        i--;
                    }
                    else
                        base.InnerList[i] = area;
                }
            }
        }

        /// <summary>
        /// Follows the DeleteRows pattern on the column axis, using RangeShifter.jKcuwmi8H.
        /// </summary>
        internal void DeleteColumns(int startColumn, int totalColumns)
        {
            if (base.InnerList.Count != 0)
            {
                for (int i = 0; i < base.InnerList.Count; i++)
                {
                    CellArea area = (CellArea)base.InnerList[i];
                    bool blExist = false;
                    area = RangeShifting.RangeShifter.jKcuwmi8H(area, startColumn, totalColumns, ref blExist);
                    if (blExist)
                    {
                        base.InnerList.RemoveAt(i);
                        i--;
                    }
                    else
                        base.InnerList[i] = area;
                }
            }
        }

        /// <summary>
        /// All four bounds are inclusive, and an empty list gives false.
        /// </summary>
        internal bool ContainsCell(int row, int column)
        {
            for (int i = 0; i < base.InnerList.Count; i++)
            {
                CellArea area = (CellArea)base.InnerList[i];
                if (area.StartRow <= row && area.EndRow >= row && area.StartColumn <= column && area.EndColumn >= column)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns a Range for the first area in list order that holds the cell, covering that
        /// area's whole extent. For example, an area over rows 2..4 and columns 1..3 yields a 3 by
        /// 3 range at row 2, column 1. Returns null when no area holds the cell.
        /// </summary>
        public Range FindRangeAt(Cells cells, int row, int column)
        {
            for (int i = 0; i < base.InnerList.Count; i++)
            {
                CellArea area = (CellArea)base.InnerList[i];
                if (area.StartRow <= row && area.EndRow >= row && area.StartColumn <= column && area.EndColumn >= column)
                    return cells.CreateRange(area.StartRow, area.StartColumn, area.EndRow - area.StartRow + 1, area.EndColumn - area.StartColumn + 1);
            }
            return null;
        }

        /// <summary>
        /// A zero row or column count throws ArgumentException. NumericText.azm receives the
        /// inclusive corners before any search.
        /// </summary>
        public void RemoveArea(int startRow, int startColumn, int totalRows, int totalColumns)
        {
            CellArea area;
            if (totalRows != 0 && totalColumns != 0)
            {
                NumericTextParsing.NumericText.azm(startRow, startColumn, startRow + totalRows - 1, startColumn + totalColumns - 1);

                // A 1 by 1 request removes the first area containing that cell, whatever its size.
                // For example, a call at row 1, column 1 drops an area spanning rows 1..3 and
                // columns 1..3.
                if (totalRows == 1 && totalColumns == 1)
                {
                    for (int i = 0; i < base.InnerList.Count; i++)
                    {
                        area = (CellArea)base.InnerList[i];
                        if (area.StartRow <= startRow && area.EndRow >= startRow
                            && area.StartColumn <= startColumn && area.EndColumn >= startColumn)
                        {
                            base.InnerList.RemoveAt(i);
                            return;
                        }
                    }
                    return;
                }

                // Larger requests remove only an area whose four bounds all match. A partial match
                // leaves the list unchanged and raises nothing.
                for (int p = 0; p < base.InnerList.Count; p++)
                {
                    area = (CellArea)base.InnerList[p];
                    if (area.StartRow == startRow && area.EndRow == (startRow + totalRows - 1)
                        && area.StartColumn == startColumn && area.EndColumn == (startColumn + totalColumns - 1))
                    {
                        base.InnerList.RemoveAt(p);
                        return;
                    }
                }
            }
            else
                throw new ArgumentException("Invalid paramter, it must be grater than zero!");
        }

        /// <summary>
        /// Zero counts throw ArgumentException before anything is changed.
        /// </summary>
        public void MergeArea(Cells cells, int startRow, int startColumn, int totalRows, int totalColumns)
        {
            int p;
            if (totalRows != 0 && totalColumns != 0)
            {
                CellArea mergeArea;
                NumericTextParsing.NumericText.azm(startRow, startColumn, startRow + totalRows - 1, startColumn + totalColumns - 1);
                mergeArea.StartRow = startRow;
                mergeArea.StartColumn = startColumn;
                mergeArea.EndRow = startRow + totalRows - 1;
                mergeArea.EndColumn = startColumn + totalColumns - 1;

                // For each existing area, a non-null result from TqnLV8mgd that equals that area
                // drops the entry. Any other non-null result throws a Limitation CellsException.
                // Entries dropped earlier in the same loop stay dropped.
                for (p = 0; p < base.InnerList.Count; p++)
                {
                    CellArea existing = (CellArea)base.InnerList[p];
                    object result = RangeShifting.RangeShifter.TqnLV8mgd(mergeArea, existing);

                    if (result != null)
                    {
                        CellArea overlap = (CellArea)result;
                        if (overlap.StartRow != existing.StartRow || overlap.StartColumn != existing.StartColumn || overlap.EndRow != existing.EndRow || overlap.EndColumn != existing.EndColumn)
                        {
                            string val = "Merge is limited and it can't resize the merged areas. ";
                            val += "You are trying to merge area range: " + CellsHelper.CellIndexToName(mergeArea.StartRow, mergeArea.StartColumn) + ":";
                            val += CellsHelper.CellIndexToName(mergeArea.EndRow, mergeArea.EndColumn) + ". And it lies width existed merged area range: ";
                            val += CellsHelper.CellIndexToName(existing.StartRow, existing.StartColumn) + ":";
                            val += CellsHelper.CellIndexToName(existing.EndRow, existing.EndColumn) + ", please call unmerge method first.";
                            throw new CellsException(ExceptionType.Limitation, val);
                        }
                        else
                        {
                            // The post-decrement removes the entry at p and steps p back, so the
                            // loop's increment lands on the entry that shifted into p.
                            base.InnerList.RemoveAt(p--);
                        }
                    }
                }

                bool first = false;
                int ri, ci;
                // startCell is fetched before the scan and compared by reference. So when the
                // top-left cell is itself the first non-blank cell, nothing is copied.
                Cell startCell = cells.aju(startRow, startColumn, false);
                // The scan goes row by row, left to right; rows for which Rows.akb returns null
                // are skipped.
                for (ri = mergeArea.StartRow; ri <= mergeArea.EndRow; ri++)
                {
                    Row row = cells.Rows.akb(ri, true, false);
                    if (row != null)
                    {
                        for (ci = mergeArea.StartColumn; ci <= mergeArea.EndColumn; ci++)
                        {
                            Cell cell = row.GetCellOrNull(ci);
                            if (cell != null && cell.GetContentKind() != CellKinds.CellErrorCode.Blank)
                            {
                                // Only the first non-blank cell feeds the top-left cell. Number,
                                // Double and String values are copied, with rich text keeping its
                                // runs. Other kinds copy no value, but the style index is still
                                // copied.
                                if (!first)
                                {
                                    if (cell != startCell)
                                    {
                                        switch (cell.GetContentKind())
                                        {
                                            case CellKinds.CellErrorCode.Number:
                                                startCell.PutValue(cell.IntValue);
                                                break;
                                            case CellKinds.CellErrorCode.Double:
                                                startCell.PutValue(cell.DoubleValue);
                                                break;
                                            case CellKinds.CellErrorCode.String:
                                                if (cell.IsRichText())
                                                    startCell.CopyTextAndRuns(cell, null);
                                                else
                                                    startCell.PutValue(cell.StringValue);
                                                break;
                                        }
                                        startCell.SetStyleIndex(cell.GetStyleIndexOrDefault());
                                    }

                                    first = true;
                                }

                                // Every non-blank cell except the top-left one is cleared,
                                // including the cell whose value was just copied.
                                if (ri != startRow || ci != startColumn)
                                    cell.PutValue((string)null);
                            }
                        }
                    }
                }

                // The area is appended only after the content pass; the exception paths leave
                // before reaching this line.
                base.InnerList.Add(mergeArea);

            }
            else
                throw new ArgumentException("Invalid paramter, it must be grater than zero!");
        }

        /// <summary>
        /// Works like MergeArea with two switches. overlap turns on the check against existing
        /// areas, and resize lets a partly overlapping area be absorbed instead of throwing. With
        /// overlap false, the new area is added without looking at existing entries.
        /// </summary>
        public void MergeAreaOverlap(Cells sheetCells, int startRow, int startColumn, int totalRows, int totalColumns, bool overlap, bool resize)
        {
            CellArea cellArea;
            if (totalRows != 0 && totalColumns != 0)
            {
                NumericTextParsing.NumericText.azm(startRow, startColumn, startRow + totalRows - 1, startColumn + totalColumns - 1);
                cellArea.StartRow = startRow;
                cellArea.StartColumn = startColumn;
                cellArea.EndRow = startRow + totalRows - 1;
                cellArea.EndColumn = startColumn + totalColumns - 1;

                //if mcArea is overlapped with anyone of existed merged cell area, and can't be resized
                //then exception will be threw.
                if (overlap)
                {
                    //Check if the mcArea is overlapped with any existed merged area.
                    for (int i = 0; i < base.InnerList.Count; i++)
                    {
                        CellArea area = (CellArea)base.InnerList[i];
                        object o = RangeShifting.RangeShifter.TqnLV8mgd(cellArea, area);

                        if (o != null)
                        {
                            CellArea oArea = (CellArea)o;
                            // A result equal to the existing area drops that entry, just as in
                            // MergeArea.
                            if (oArea.StartRow == area.StartRow && oArea.StartColumn == area.StartColumn && oArea.EndRow == area.EndRow && oArea.EndColumn == area.EndColumn)
                                base.InnerList.RemoveAt(i--);
                            else if (resize)
                            {
                                // With resize, the new bounds grow to the bounding box of both
                                // areas. For example, rows 2..3, columns 0..0 against an existing
                                // rows 3..5, columns 0..1 gives rows 2..5, columns 0..1. Later
                                // entries are then tested against the larger bounds, and earlier
                                // entries are not revisited.
                                if (cellArea.StartRow > area.StartRow) cellArea.StartRow = area.StartRow;
                                if (cellArea.StartColumn > area.StartColumn) cellArea.StartColumn = area.StartColumn;
                                if (cellArea.EndColumn < area.EndColumn) cellArea.EndColumn = area.EndColumn;
                                if (cellArea.EndRow < area.EndRow) cellArea.EndRow = area.EndRow;
                                base.InnerList.RemoveAt(i--);
                            }
                            else
                            {
                                string val = "Merge is limited and it can't resize the merged areas. ";
                                val += "You are trying to merge area range: " + CellsHelper.CellIndexToName(cellArea.StartRow, cellArea.StartColumn) + ":";
                                val += CellsHelper.CellIndexToName(cellArea.EndRow, cellArea.EndColumn) + ". And it lies width existed merged area range: ";
                                val += CellsHelper.CellIndexToName(area.StartRow, area.StartColumn) + ":";
                                val += CellsHelper.CellIndexToName(area.EndRow, area.EndColumn) + ", please call unmerge method first.";
                                throw new CellsException(ExceptionType.Limitation, val);
                            }
                        }
                    }
                }

                // The content pass runs over the possibly enlarged bounds, so cells taken in by
                // resizing are also gathered and cleared.
                bool valDuplicated = false;
                for (int x = cellArea.StartRow; x <= cellArea.EndRow; x++)
                {
                    Row row = sheetCells.Rows.akb(x, true, false);
                    if (row == null)
                    {
                        continue;
                    }
                    for (int y = cellArea.StartColumn; y <= cellArea.EndColumn; y++)
                    {
                        Cell cell = row.GetCellOrNull(y);
                        if ((cell != null) && (cell.GetContentKind() != CellKinds.CellErrorCode.Blank))
                        {
                            if (!valDuplicated)
                            {
                                if ((x != cellArea.StartRow) || (y != cellArea.StartColumn))
                                {
                                    // The top-left cell is fetched only when the first non-blank
                                    // cell lies elsewhere. The value copy follows the same kind
                                    // rules as MergeArea, and the style index is copied for every
                                    // kind.
                                    Cell cell2 = sheetCells.aju(cellArea.StartRow, cellArea.StartColumn, false);

                                    switch (cell.GetContentKind())
                                    {
                                        case CellKinds.CellErrorCode.Number:
                                            cell2.PutValue(cell.IntValue);
                                            break;
                                        case CellKinds.CellErrorCode.Double:
                                            cell2.PutValue(cell.DoubleValue);
                                            break;
                                        case CellKinds.CellErrorCode.String:
                                            if (cell.IsRichText())
                                                cell2.CopyTextAndRuns(cell, null);
                                            else
                                                cell2.PutValue(cell.StringValue);
                                            break;
                                    }

                                    cell2.SetStyleIndex(cell.GetStyleIndexOrDefault());
                                }
                                valDuplicated = true;
                            }

                            if ((x != cellArea.StartRow) || (y != cellArea.StartColumn)) cell.PutValue((string)null);
                        }
                    }
                }
            }
            else
                throw new ArgumentException("Invalid paramter, it must be grater than zero!");

            // Reached only on the valid path, since the else branch throws first.
            base.InnerList.Add(cellArea);
        }

        /// <summary>
        /// The returned ArrayList is new, so adding to it or removing from it does not change this
        /// collection.
        /// </summary>
        internal System.Collections.ArrayList ToArrayList()
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            list.AddRange(base.InnerList);
            return list;
        }

        internal void ClampToSheetLimits()
        {
            // Walking backward keeps RemoveAt from shifting entries that are still to be visited.
            for (int i = (base.InnerList.Count - 1); i >= 0; i--)
            {
                CellArea area = (CellArea)base.InnerList[i];
                // Areas that start inside a 65536-row by 256-column grid are kept, with their ends
                // clipped to row 65535 and column 255. For example, rows 65000..70000 and columns
                // 250..300 become rows 65000..65535 and columns 250..255. Areas that start outside
                // the grid are removed.
                if ((area.StartRow <= 65535) && (area.StartColumn <= 0xff))
                {
                    if (area.EndRow > 65535)
                    {
                        area.EndRow = 65535;
                        if (area.EndColumn > 0xff)
                        {
                            area.EndColumn = 0xff;
                        }
                        base.InnerList[i] = area;
                    }
                    else if (area.EndColumn > 0xff)
                    {
                        area.EndColumn = 0xff;
                        base.InnerList[i] = area;
                    }
                }
                else
                {
                    base.InnerList.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Areas wholly right of range whose rows lie inside range's rows move left by count. Areas
        /// wholly inside range are removed, and areas that only partly overlap stay as they are.
        /// For example, with range columns 2..4, rows 0..9 and count 3, an area at columns 6..7,
        /// row 1 becomes columns 3..4.
        /// </summary>
        internal void ShiftColumnsLeft(CellArea range, int count)
        {
            for (int i = 0; i < base.InnerList.Count; i++)
            {
                CellArea area = (CellArea)base.InnerList[i];
                if (area.StartColumn > range.EndColumn)
                {
                    if ((area.StartRow >= range.StartRow) && (area.EndRow <= range.EndRow))
                    {
                        area.StartColumn -= count;
                        area.EndColumn -= count;
                        base.InnerList[i] = area;
                    }
                }
                else if ((((area.StartRow >= range.StartRow) && (area.EndRow <= range.EndRow)) && (area.StartColumn >= range.StartColumn)) && (area.EndColumn <= range.EndColumn))
                {
                    base.InnerList.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// Row counterpart of ShiftColumnsLeft: entries below range and inside its columns move up
        /// by count, and entries wholly inside range are removed.
        /// </summary>
        internal void ShiftRowsUp(CellArea range, int count)
        {
            for (int i = 0; i < base.InnerList.Count; i++)
            {
                CellArea area = (CellArea)base.InnerList[i];
                if (area.StartRow > range.EndRow)
                {
                    if ((area.StartColumn >= range.StartColumn) && (area.EndColumn <= range.EndColumn))
                    {
                        area.StartRow -= count;
                        area.EndRow -= count;
                        base.InnerList[i] = area;
                    }
                }
                else if ((((area.StartRow >= range.StartRow) && (area.EndRow <= range.EndRow)) && (area.StartColumn >= range.StartColumn)) && (area.EndColumn <= range.EndColumn))
                {
                    base.InnerList.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// This method only moves entries and never removes any. An area whose start column is at
        /// or beyond range's last column, the equal case included, and whose rows are inside range
        /// shifts right by count. For example, with range columns 2..4, rows 0..9 and count 3, an
        /// area at columns 4..5, rows 1..2 becomes columns 7..8.
        /// </summary>
        internal void ShiftColumnsRight(CellArea range, int count)
        {
            for (int i = 0; i < base.InnerList.Count; i++)
            {
                CellArea area = (CellArea)base.InnerList[i];
                if (((range.EndColumn <= area.StartColumn) && (area.StartRow >= range.StartRow)) && (area.EndRow <= range.EndRow))
                {
                    area.StartColumn += count;
                    area.EndColumn += count;
                    base.InnerList[i] = area;
                }
            }
        }

        /// <summary>
        /// Row counterpart: areas starting at or below range's last row, within its columns, move
        /// down by count.
        /// </summary>
        internal void ShiftRowsDown(CellArea range, int count)
        {
            for (int i = 0; i < base.InnerList.Count; i++)
            {
                CellArea area = (CellArea)base.InnerList[i];
                if (((range.EndRow <= area.StartRow) && (area.StartColumn >= range.StartColumn)) && (area.EndColumn <= range.EndColumn))
                {
                    area.StartRow += count;
                    area.EndRow += count;
                    base.InnerList[i] = area;
                }
            }
        }

        /// <summary>
        /// Copies only areas lying wholly in the columnCount columns starting at sourceColumn,
        /// keeping their rows and width and shifting the start by destColumn minus sourceColumn.
        /// For example, with sourceColumn 2, destColumn 10 and columnCount 3, columns 3..4 are
        /// added at 11..12. Areas already at the destination are not removed.
        /// </summary>
        internal void CopyColumnAreas(CellAreaCollection source, int sourceColumn, int destColumn, int columnCount)
        {
            for (int i = 0; i < source.Count; i++)
            {
                CellArea area = source.GetCellArea(i);
                if ((area.StartColumn >= sourceColumn) && (area.EndColumn <= ((sourceColumn + columnCount) - 1)))
                {
                    CellArea item = new CellArea();
                    item.StartRow = area.StartRow;
                    item.EndRow = area.EndRow;
                    item.StartColumn = (destColumn + area.StartColumn) - sourceColumn;
                    item.EndColumn = item.StartColumn + (area.EndColumn - area.StartColumn);
                    base.InnerList.Add(item);
                }
            }
        }

        /// <summary>
        /// Appends a copy of each source area made by CellArea.Copy, leaving areas already present in
        /// place.
        /// </summary>
        internal void CloneAreas(CellAreaCollection source)
        {
            for (int i = 0; i < source.Count; i++)
            {
                CellArea cellArea = source.GetCellArea(i);
                CellArea area = CellArea.Copy(cellArea);
                base.InnerList.Add(area);
            }
        }

        internal void CopyRowAreas(CellAreaCollection source, int sourceRow, int destRow, int rowCount)
        {
            // count is read once, so when source is this collection, areas appended during the
            // loop are not visited.
            int count = source.Count;
            CellArea item = new CellArea();
            for (int i = 0; i < count; i++)
            {
                CellArea cellArea = source.GetCellArea(i);
                // item starts all zero and then holds the last area added here. Once item has any
                // positive bound, a source area whose rows lie within item's rows goes to
                // ArrayList.Remove, which drops the first entry of this list that Equals it, if
                // there is one.
                if (((item.StartRow > 0) || (item.EndRow > 0) || (item.StartColumn > 0)) || (item.EndColumn > 0))
                {
                    if ((cellArea.StartRow >= item.StartRow) && (cellArea.EndRow <= item.EndRow))
                    {
                        base.InnerList.Remove(cellArea);
                    }
                }
                // Areas whose rows fall wholly in sourceRow..sourceRow+rowCount-1 are copied with
                // the same height and columns. For example, with sourceRow 5, destRow 20 and
                // rowCount 3, rows 6..7 become rows 21..22.
                if ((cellArea.StartRow >= sourceRow) && (cellArea.EndRow < (sourceRow + rowCount)))
                {
                    CellArea area3 = new CellArea();
                    int num3 = cellArea.StartRow - sourceRow;
                    int num4 = cellArea.EndRow - cellArea.StartRow;
                    area3.StartRow = destRow + num3;
                    area3.EndRow = area3.StartRow + num4;
                    area3.StartColumn = cellArea.StartColumn;
                    area3.EndColumn = cellArea.EndColumn;
                    base.InnerList.Add(area3);
                    item = area3;
                }
            }
        }

        /// <summary>
        /// Areas wholly inside source move by the offset from source's top-left corner to destRow,
        /// destColumn. For example, with source at rows 0..1, columns 0..1 moved to row 10, column
        /// 3, an area at row 0, column 1 lands at row 10, column 4. Any other area lying wholly
        /// inside the totalRows by totalColumns block at the destination is removed. Moved areas
        /// skip that test.
        /// </summary>
        internal void MoveRange(CellArea source, int totalRows, int totalColumns, int destRow, int destColumn)
        {
            for (int i = 0; i < base.Count; i++)
            {
                CellArea area = this.GetCellArea(i);
                if ((((source.StartRow <= area.StartRow) && (source.EndRow >= area.EndRow)) && (source.StartColumn <= area.StartColumn)) && (source.EndColumn >= area.EndColumn))
                {
                    area.StartRow += destRow - source.StartRow;
                    area.EndRow += destRow - source.StartRow;
                    area.StartColumn += destColumn - source.StartColumn;
                    area.EndColumn += destColumn - source.StartColumn;
                    base.InnerList[i] = area;
                }
                else if ((((destRow <= area.StartRow) && ((destRow + totalRows) - 1) >= area.EndRow) && (destColumn <= area.StartColumn)) && ((destColumn + totalColumns) - 1) >= area.EndColumn)
                {
                    base.InnerList.RemoveAt(i--);
                }
            }
        }

        public CellAreaCollection()
        {
            //nitialize method
            Runtime3.Bootstrap.Initialize();
        }
    }
}
