using System;
using Aspose.Cells;
using FormulaTokens3;
using ReferenceModels;
using ErrorValues2;
using Resources2;
using FormulaToken = FormulaTokens3.FormulaNode;

namespace LegacyFormulaEvaluation
{
    internal partial class FormulaEvaluator
    {
        private object ReadNumericRange(FormulaToken token, Worksheet sheet, Cell cell, int startRow, int endRow, int startColumn, int endColumn)
        {
            // The grid is jagged, sized (endRow-startRow+1) by (endColumn-startColumn+1). For
            // example, rows 2..4 and columns 1..2 give 3 arrays of 2.
            double[][] values = new double[endRow - startRow + 1][];
            for (int index = 0; index <= endRow - startRow; index++)
                values[index] = new double[endColumn - startColumn + 1];

            for (int rowIndex = startRow; rowIndex <= endRow; rowIndex++)
            {
                Row row = sheet.Cells.Rows.GetRowOrNull(rowIndex);
                // Missing rows keep the zeros from allocation.
                if (row == null)
                    continue;

                for (int column = startColumn; column <= endColumn; column++)
                {
                    Cell current = row.GetCellOrNull(column);
                    if (current == null)
                    {
                        values[rowIndex - startRow][column - startColumn] = 0d;
                        continue;
                    }

                    object value = GetCellValue(current);
                    if (value == null)
                    {
                        values[rowIndex - startRow][column - startColumn] = 0d;
                        continue;
                    }

                    // The first error met aborts the read and is returned in place of the grid, so
                    // errors pass through.
                    if (value is ErrorValue)
                        return value;

                    // Values that are neither double nor DateTime, such as text or booleans, leave
                    // the slot at its default 0.
                    switch (Type.GetTypeCode(value.GetType()))
                    {
                        case TypeCode.Double:
                            values[rowIndex - startRow][column - startColumn] = (double)value;
                            break;
                        case TypeCode.DateTime:
                            // Dates become serial numbers, and the workbook's 1904 setting picks
                            // the epoch.
                            values[rowIndex - startRow][column - startColumn] = CellsHelper.GetDoubleFromDateTime((DateTime)value, Workbook.Settings.Date1904);
                            break;
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// Unlike ReadNumericRange, errors and dates are not special: anything not a double reads
        /// as 0.
        /// </summary>
        private object ReadDoubleMatrix(FormulaToken token, Worksheet sheet, Cell cell, int startRow, int endRow, int startColumn, int endColumn)
        {
            double[][] values = new double[endRow - startRow + 1][];
            for (int index = 0; index <= endRow - startRow; index++)
                values[index] = new double[endColumn - startColumn + 1];

            for (int rowIndex = startRow; rowIndex <= endRow; rowIndex++)
            {
                Row row = sheet.Cells.Rows.GetRowOrNull(rowIndex);
                if (row == null)
                    continue;

                for (int column = startColumn; column <= endColumn; column++)
                {
                    Cell current = row.GetCellOrNull(column);
                    if (current == null)
                        continue;

                    object value = GetCellValue(current);
                    if (value is double)
                        values[rowIndex - startRow][column - startColumn] = (double)value;
                    else
                        values[rowIndex - startRow][column - startColumn] = 0d;
                }
            }

            return values;
        }

        internal object ReadCellGrid(FormulaToken token, Worksheet sheet, Cell cell, int startRow, int endRow, int startColumn, int endColumn)
        {
            // Implicit intersection applies only outside array formulas, where the whole grid is
            // wanted.
            if (token.GetParent() != null && cell != null && !cell.IsInArray)
            {
                string name = token.GetParent().GetName();
                // When the parent function matches this name and the range spans several rows, a
                // single-column range collapses to the value in the formula cell's own row. A
                // multi-column range, or a cell outside the rows, gives #VALUE!.
                if (name != null && name == FeatureFlags.GetString(327582) && startRow != endRow)
                {
                    if (startColumn != endColumn)
                        return ErrorValue.Value;
                    if (cell.Row >= startRow && cell.Row <= endRow)
                        return ResolveReferenceValue(token, sheet, cell, cell.Row, startColumn);
                    return ErrorValue.Value;
                }
            }

            object[][] values = new object[endRow - startRow + 1][];
            for (int index = 0; index <= endRow - startRow; index++)
                values[index] = new object[endColumn - startColumn + 1];

            RowCollection rows = sheet.Cells.Rows;
            // Only rows that exist are visited, starting from the first one inside the range. If
            // none exists, the grid stays all null, so empty cells read as null here rather than
            // zero.
            int position = rows.FindFirstRowIndex(startRow, endRow);
            if (position == -1)
                return values;

            for (; position < rows.Count; position++)
            {
                Row row = rows.GetRowAt(position);
                int rowIndex = row.InternalIndex;
                // The collection is walked in row order, so the first row past endRow ends the
                // scan.
                if (rowIndex > endRow)
                    break;

                for (int column = startColumn; column <= endColumn; column++)
                {
                    Cell current = row.GetCellOrNull(column);
                    if (current != null)
                    {
                        object value = GetCellValue(current);
                        values[rowIndex - startRow][column - startColumn] = value;
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// Child 0 is the data field, child 1 must evaluate to a RangeReference to the pivot table,
        /// and children 2 onward are field/item arguments. A null anywhere gives #VALUE!, and an
        /// error among the fields is returned as is.
        /// </summary>
        private object CreatePivotTable(FormulaToken token, Cell cell)
        {
            object dataField = EvaluateCell((FormulaToken)token.GetChildren()[0], cell);
            if (dataField == null)
                return ErrorValue.Value;

            object pivotTable = EvaluateCell((FormulaToken)token.GetChildren()[1], cell);
            if (!(pivotTable is RangeReference))
                return ErrorValue.Value;

            object[] fields = new object[token.GetChildren().Count - 2];
            for (int index = 2; index < token.GetChildren().Count; index++)
            {
                object value = EvaluateCell((FormulaToken)token.GetChildren()[index], cell);
                if (value == null)
                    return ErrorValue.Value;
                if (value is ErrorValue)
                    return value;
                fields[index - 2] = value;
            }

            RangeReference reference = (RangeReference)pivotTable;
            // The pivot table is located by the top-left cell of the referenced area.
            return reference.Worksheet.PivotTables.GetPivotData(reference.Area.StartRow, reference.Area.StartColumn, dataField.ToString(), fields);
        }

        /// <summary>
        /// Always evaluates with the final flag false.
        /// </summary>
        private object ReadRangeValues(FormulaToken token, Worksheet sheet, Cell cell, int startRow, int endRow, int startColumn, int endColumn, bool isArray)
            => EvaluateFunction(token, sheet, cell, startRow, endRow, startColumn, endColumn, isArray, false);
    }
}
