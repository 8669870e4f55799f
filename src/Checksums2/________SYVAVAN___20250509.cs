using System;
using System.Collections;
namespace Checksums2
{
    internal class SignatureBuilder
    {
        private Verification.VerificationContext context;

        internal SignatureBuilder(Verification.VerificationContext a)
        {
            context = a;
        }

        /// <summary>
        /// The result has one slot per buffer byte. Slot 0 first holds a + b, but it is overwritten
        /// by byte 0 whenever the buffer is readable and not empty.
        /// </summary>
        internal int[] BuildSignature(uint a, uint b)
        {
            int[] array = new int[context.GetBuffer().Length];
            array[0] = (int)(a + b);
            if (context.GetBuffer().Length > 0L && context.GetBuffer().CanRead)
            {
                // Checks the first half plus one bytes. For a length of 10 that is 6 bytes,
                // indices 0 to 5.
                int num = (int)context.GetBuffer().Length / 2 + 1;
                byte[] array2 = context.GetBuffer().ToArray();
                for (int i = 0; i < num; i++)
                {
                    // Each byte that differs from the padding at the same position reports 150
                    // once, so several mismatches give several reports.
                    if (array2[i] != (byte)context.GetPadding().GetBytes()[i])
                    {
                        yBujJZ8PuBb2BX6RX1V.IntegrityChecker.Report(150);
                    }
                    array[i] = array2[i];
                }
                yBujJZ8PuBb2BX6RX1V.IntegrityChecker.SetValid(false);
            }
            return array;
        }
    }
}
namespace bm
{
    internal class SheetCursor : Cjr0vcg4T5GrZ3Moe8.RowCursorBase
    {
        private readonly int maxRow;

        private readonly short maxColumn;

        private IEnumerator rowEnumerator;

        private IEnumerator cellEnumerator;

        private Aspose.Cells.LightCellsDataProvider provider;

        private StyledRows.StyledRow emptyRow;

        private fz.CellState cellState;

        private Aspose.Cells.Row nextRow;

        private Aspose.Cells.Cell nextCell;

        private int nextCellColumn;

        private int lastRow;

        private int lastColumn;

        private XObPKxfnwRXUno0GYFO.ColumnIndexMap styleIndexMap;

        private int rowStyleIndex;

        public Aspose.Cells.Row NextRow()
        {
            int num = provider.NextRow();
            // A negative index or one beyond maxRow ends the stream with null.
            if (num < 0 || num > maxRow)
            {
                return null;
            }
            // The provider must hand out strictly increasing row indexes. An equal or lower index
            // throws, because rowEnumerator only moves forward and cannot go back to an earlier
            // row.
            if (num <= lastRow)
            {
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, "Invalid file format - Rows are not sorted.");
            }
            lastRow = num;
            Aspose.Cells.Row row = null;
            if (nextRow != null)
            {
                if (num == nextRow.Index)
                {
                    row = nextRow;
                }
                else if (num > nextRow.Index)
                {
                    // Skips stored rows below num. If it passes num without an exact match,
                    // nextRow keeps that later row for a future call and row stays null.
                    while (rowEnumerator.MoveNext())
                    {
                        nextRow = (Aspose.Cells.Row)rowEnumerator.Current;
                        if (nextRow.Index > num)
                        {
                            break;
                        }
                        if (nextRow.Index == num)
                        {
                            row = nextRow;
                            break;
                        }
                    }
                }
                if (row != null)
                {
                    // Reads the following stored row ahead, so the next call can compare against
                    // nextRow.Index without moving the enumerator first.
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
            // Rows with no stored data all share the single emptyRow instance. It is reset and
            // re-indexed on each call, so a caller must not hold it past the next NextRow.
            if (row == null)
            {
                emptyRow.Reset();
                emptyRow.SetIndex(num);
                row = emptyRow;
                cellEnumerator = null;
                nextCell = null;
                nextCellColumn = -1;
            }
            // Per-row state starts over here. Column order checks begin again, and the row style
            // is looked up only when the first cell without stored data is reached.
            lastColumn = -1;
            rowStyleIndex = -1;
            cellState.Row = row;
            cellState.SetRow((ushort)num);
            provider.StartRow(row);
            return row;
        }

        public Aspose.Cells.Cell NextCell()
        {
            int num = provider.NextCell();
            if (num >= 0 && num <= maxColumn)
            {
                // Columns must rise strictly within a row, for the same forward-only reason as
                // rows.
                if (num <= lastColumn)
                {
                    throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, "Invalid file format - Cells are not sorted.");
                }
                lastColumn = num;
                Aspose.Cells.Cell cell = null;
                if (nextCellColumn > -1)
                {
                    if (num == nextCellColumn)
                    {
                        cell = nextCell;
                    }
                    else if (num > nextCellColumn)
                    {
                        // Same forward scan as for rows. On overshoot, nextCell stays buffered for
                        // a later column.
                        while (cellEnumerator.MoveNext())
                        {
                            nextCell = (Aspose.Cells.Cell)cellEnumerator.Current;
                            nextCellColumn = nextCell.Column;
                            if (nextCellColumn > num)
                            {
                                break;
                            }
                            if (nextCellColumn == num)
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
                // Cells with no stored data reuse the one cellState object, overwritten on every
                // call.
                if (cell == null)
                {
                    cell = cellState;
                    cellState.SetColumn(num);
                    cellState.IsGatherString = provider.IsGatherString();
                    // Computed once per row and reused for every later cell without stored data. A
                    // StyledRow's index is used as it stands; other rows go through styleIndexMap.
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
namespace Tracking
{
    internal class RangeTracker
    {
        private Hashtable trackedCells;

        public RangeTracker()
        {
            trackedCells = new Hashtable(16);
        }

        public void Clear()
        {
            trackedCells.Clear();
        }

        public void Untrack(Aspose.Cells.Cell a)
        {
            trackedCells.Remove(a);
        }

        /// <summary>
        /// Returns 1 when the same sheet and bounds are already tracked for this cell, and 0 after
        /// adding a new region. A null cell returns 0 and records nothing.
        /// </summary>
        public int Track(Aspose.Cells.Cell a, Aspose.Cells.Worksheet b, int c, int e, int g, int i)
        {
            if (a == null)
            {
                return 0;
            }
            ArrayList arrayList;
            if (trackedCells.Contains(a))
            {
                arrayList = (ArrayList)trackedCells[a];
            }
            else
            {
                arrayList = new ArrayList();
                trackedCells[a] = arrayList;
            }
            foreach (CellRegionFilter.CellRegion item in arrayList)
            {
                // The sheet is compared by reference, so an equal but different Worksheet object
                // counts as a new region.
                if ((object)item.sheet == (object)b && item.bounds[0] == c && item.bounds[1] == e && item.bounds[2] == g && item.bounds[3] == i)
                {
                    return 1;
                }
            }
            CellRegionFilter.CellRegion value = new CellRegionFilter.CellRegion(b, c, e, g, i);
            arrayList.Add(value);
            return 0;
        }

        /// <summary>
        /// A cell is added once for every one of its regions that contains the point, so the result
        /// can hold duplicates.
        /// </summary>
        public ArrayList FindCells(Aspose.Cells.Worksheet a, int b, int c)
        {
            ArrayList arrayList = new ArrayList();
            IDictionaryEnumerator enumerator = trackedCells.GetEnumerator();
            while (enumerator.MoveNext())
            {
                foreach (CellRegionFilter.CellRegion item in (ArrayList)enumerator.Value)
                {
                    if (item.Contains(a, b, c))
                    {
                        arrayList.Add(enumerator.Key);
                    }
                }
            }
            return arrayList;
        }
    }
}
namespace Calculation2
{
    /// <summary>
    /// UsesNewEngine decides at construction which single evaluator exists; the other field stays
    /// null. Every method checks the flag again, so it must not change after construction.
    /// </summary>
    internal class EngineRouter
    {
        private Aspose.Cells.Workbook workbook;

        private FormulaEvaluation2.FormulaEvaluator legacyEvaluator;

        private FormulaEvaluation.FormulaEvaluator evaluator;

        // The cells whose formulas read state outside their arguments (CELL), once each.
        private Hashtable volatileCells = new Hashtable();

        internal EngineRouter(Aspose.Cells.Workbook a)
        {
            workbook = a;
            if (workbook.UsesNewEngine())
            {
                evaluator = new FormulaEvaluation.FormulaEvaluator(workbook);
            }
            else
            {
                legacyEvaluator = new FormulaEvaluation2.FormulaEvaluator(workbook);
            }
        }

        internal void SetOptions(Calculation.CalcContext a)
        {
            if (workbook.UsesNewEngine())
            {
                evaluator.calcContext = a;
            }
            else
            {
                legacyEvaluator.Host = a;
            }
        }

        internal void Calculate()
        {
            if (workbook.UsesNewEngine())
            {
                evaluator.ClearCaches();
            }
            else
            {
                legacyEvaluator.Reset();
            }
        }

        /// <summary>
        /// The legacy engine has no counterpart, so this does nothing there.
        /// </summary>
        internal void SetIterative(bool a)
        {
            if (workbook.UsesNewEngine())
            {
                evaluator.isCalculating = a;
            }
        }

        internal object EvaluateFunction(FormulaTokens3.FormulaNode a, Aspose.Cells.Cell b)
        {
            if (workbook.UsesNewEngine())
            {
                return evaluator.EvaluateFormula2(a, b);
            }
            return legacyEvaluator.EvaluateCell(a, b);
        }

        internal object EvaluateCell(Aspose.Cells.Cell a)
        {
            if (workbook.UsesNewEngine())
            {
                return evaluator.GetCellValue(a);
            }
            return legacyEvaluator.GetCellValue(a);
        }

        /// <summary>
        /// Only the legacy engine does work here.
        /// </summary>
        internal void Reset()
        {
            if (!workbook.UsesNewEngine())
            {
                legacyEvaluator.CalculatePending();
            }
        }

        /// <summary>
        /// Marks the cell's formula as volatile: it reads state outside its arguments.
        /// </summary>
        internal void AddVolatileCell(Aspose.Cells.Cell a)
        {
            volatileCells[a] = a;
        }

        internal void RegisterCustomFunction(bool a, Aspose.Cells.ICustomFunction b)
        {
            if (workbook.UsesNewEngine())
            {
                evaluator.SetCustomFunction(a, b);
            }
            else
            {
                legacyEvaluator.Configure(a, b);
            }
        }
    }
}
