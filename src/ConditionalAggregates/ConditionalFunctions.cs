using System;
using Aspose.Cells;
using ErrorValue = ErrorValues2.ErrorValue;

namespace ConditionalAggregates
{
    /// <summary>
    /// Evaluates the conditional aggregate functions over ranges and criteria.
    /// </summary>
    /// <remarks>
    /// A range comes as the evaluators read it: an array of rows (a null row is a row of blanks,
    /// an item may be a formula cell not calculated yet) or a single value. A position counts
    /// when the item of every criteria range meets its criterion (CriteriaHelper.VMHCoFqpi);
    /// kind 0 sums the numbers of the value range at the counted positions, kind 1 averages
    /// them and kind 2 counts the positions. With sameShape the value range and every criteria
    /// range must have one size; without it the value range is read from its top-left cell in
    /// the size of the first criteria range. The ranges come evaluated, so the calling cell is
    /// not read.
    /// </remarks>
    internal static class ConditionalFunctions
    {
        internal static object B4XsxxYjg(FormulaEvaluation.FormulaEvaluator evaluator, WorksheetCollection worksheets, Cell cell, object valueRange, object[] ranges, string[] operators, object[] operands, int kind, bool sameShape)
        {
            return Aggregate(evaluator.GetCellValue, worksheets, valueRange, ranges, operators, operands, kind, sameShape);
        }

        internal static object Evaluate(FormulaEvaluation.FormulaEvaluator evaluator, WorksheetCollection worksheets, Cell cell, object valueRange, object[] ranges, string[] operators, object[] operands, int kind, bool sameShape)
        {
            return B4XsxxYjg(evaluator, worksheets, cell, valueRange, ranges, operators, operands, kind, sameShape);
        }

        /// <summary>
        /// One aggregate for each criterion of an array of criteria (one criteria range): an
        /// array of the same rows, a row without criteria giving 0.
        /// </summary>
        internal static object lW5d2E2CU(FormulaEvaluation.FormulaEvaluator evaluator, WorksheetCollection worksheets, Cell cell, object valueRange, object[] ranges, string[][] operators, object[][] operands, int kind)
        {
            return AggregateEach(evaluator.GetCellValue, worksheets, valueRange, ranges, operators, operands, kind);
        }

        internal static object AggregateEach(Converter<Cell, object> resolve, WorksheetCollection worksheets, object valueRange, object[] ranges, string[][] operators, object[][] operands, int kind)
        {
            object[][] results = new object[operators.Length][];
            for (int i = 0; i < operators.Length; i++)
            {
                if (operators[i] == null)
                {
                    results[i] = new object[] { 0.0 };
                    continue;
                }
                results[i] = new object[operators[i].Length];
                for (int j = 0; j < operators[i].Length; j++)
                {
                    results[i][j] = Aggregate(resolve, worksheets, valueRange, ranges, new string[] { operators[i][j] }, new object[] { operands[i][j] }, kind, false);
                }
            }
            return results;
        }

        internal static object Aggregate(Converter<Cell, object> resolve, WorksheetCollection worksheets, object valueRange, object[] ranges, string[] operators, object[] operands, int kind, bool sameShape)
        {
            if (valueRange is ErrorValue)
            {
                return valueRange;
            }
            if (ranges.Length == 0)
            {
                return ErrorValue.Value;
            }
            for (int i = 0; i < ranges.Length; i++)
            {
                if (ranges[i] is ErrorValue)
                {
                    return ranges[i];
                }
            }
            bool date1904 = worksheets.GetSettings().Date1904;
            int rows = RowCount(ranges[0]);
            int columns = ColumnCount(ranges[0]);
            if (sameShape)
            {
                for (int i = 1; i < ranges.Length; i++)
                {
                    if (RowCount(ranges[i]) != rows || ColumnCount(ranges[i]) != columns)
                    {
                        return ErrorValue.Value;
                    }
                }
                if (kind != 2 && (RowCount(valueRange) != rows || ColumnCount(valueRange) != columns))
                {
                    return ErrorValue.Value;
                }
            }
            double sum = 0;
            int count = 0;
            for (int row = 0; row < rows; row++)
            {
                for (int column = 0; column < columns; column++)
                {
                    bool meets = true;
                    for (int i = 0; i < ranges.Length && meets; i++)
                    {
                        object item = Item(ranges[i], row, column, resolve);
                        object match = FunctionCriteria.CriteriaHelper.VMHCoFqpi(item, operands[i], operators[i], date1904);
                        meets = match is bool && (bool)match;
                    }
                    if (!meets)
                    {
                        continue;
                    }
                    if (kind == 2)
                    {
                        count++;
                        continue;
                    }
                    object value = Item(valueRange, row, column, resolve);
                    if (value is ErrorValue)
                    {
                        return value;
                    }
                    if (value is DateTime)
                    {
                        value = CellsHelper.GetDoubleFromDateTime((DateTime)value, date1904);
                    }
                    if (value is double)
                    {
                        sum += (double)value;
                        count++;
                    }
                }
            }
            switch (kind)
            {
                case 1:
                    if (count == 0)
                    {
                        return ErrorValue.DivideByZero;
                    }
                    return sum / count;
                case 2:
                    return (double)count;
                default:
                    return sum;
            }
        }

        private static int RowCount(object range)
        {
            object[][] rows = range as object[][];
            return rows != null ? rows.Length : 1;
        }

        private static int ColumnCount(object range)
        {
            object[][] rows = range as object[][];
            if (rows == null)
            {
                return 1;
            }
            int columns = 0;
            for (int i = 0; i < rows.Length; i++)
            {
                if (rows[i] != null)
                {
                    columns = Math.Max(columns, rows[i].Length);
                }
            }
            return columns;
        }

        /// <summary>
        /// The item of a range at a position; a formula cell is calculated first, and a position
        /// outside the range is blank.
        /// </summary>
        private static object Item(object range, int row, int column, Converter<Cell, object> resolve)
        {
            object item;
            object[][] rows = range as object[][];
            if (rows == null)
            {
                item = row == 0 && column == 0 ? range : null;
            }
            else
            {
                item = row < rows.Length && rows[row] != null && column < rows[row].Length ? rows[row][column] : null;
            }
            if (item is Cell)
            {
                item = resolve((Cell)item);
            }
            return item;
        }
    }
}
