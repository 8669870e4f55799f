using System;
using Aspose.Cells;
using ErrorValue = ErrorValues2.ErrorValue;

namespace FormulaArrayHelpers
{
    /// <summary>
    /// Date and array helpers of the formula functions.
    /// </summary>
    internal static class ArrayFunctions
    {
        /// <summary>
        /// The time of day, as a fraction of a day, of an hour, a minute and a second (the
        /// handler of the first evaluator is commented as the time function): each is read as a
        /// whole number, a total past a day wraps, and a negative total gives #NUM!.
        /// </summary>
        internal static object EvaluateValues(object[] args, Workbook workbook)
        {
            double total = 0.0;
            double[] scales = { 3600.0, 60.0, 1.0 };
            for (int i = 0; i < 3; i++)
            {
                object number = Conversions.ValueConverter.ToNumber(args[i], workbook.Settings.Date1904);
                if (number is ErrorValue)
                {
                    return number;
                }
                total += Math.Truncate((double)number) * scales[i];
            }
            if (total < 0)
            {
                return ErrorValue.Num;
            }
            return (total % 86400.0) / 86400.0;
        }

        internal static object uhlvpC0ok(object[] args, Workbook workbook)
        {
            return EvaluateValues(args, workbook);
        }

        /// <summary>
        /// EvaluateValues for the items at each place of three arrays of hours, minutes and
        /// seconds; a place that one of them lacks gives #N/A.
        /// </summary>
        internal static object EvaluateArrays(object[] args, Workbook workbook)
        {
            object[][] hours = (object[][])args[0];
            object[][] minutes = (object[][])args[1];
            object[][] seconds = (object[][])args[2];
            int rows = Math.Max(hours.Length, Math.Max(minutes.Length, seconds.Length));
            object[][] result = new object[rows][];
            for (int i = 0; i < rows; i++)
            {
                int columns = Math.Max(Width(hours, i), Math.Max(Width(minutes, i), Width(seconds, i)));
                result[i] = new object[columns];
                for (int j = 0; j < columns; j++)
                {
                    object h;
                    object m;
                    object s;
                    if (!TryItem(hours, i, j, out h) || !TryItem(minutes, i, j, out m) || !TryItem(seconds, i, j, out s))
                    {
                        result[i][j] = ErrorValue.NA;
                        continue;
                    }
                    result[i][j] = EvaluateValues(new object[] { h, m, s }, workbook);
                }
            }
            return result;
        }

        internal static object soP3LMELq(object[] args, Workbook workbook)
        {
            return EvaluateArrays(args, workbook);
        }

        private static int Width(object[][] rows, int row)
        {
            return row < rows.Length && rows[row] != null ? rows[row].Length : 0;
        }

        private static bool TryItem(object[][] rows, int row, int column, out object item)
        {
            item = null;
            if (row >= rows.Length || rows[row] == null || column >= rows[row].Length)
            {
                return false;
            }
            item = rows[row][column];
            return true;
        }
        #region functions known by hidden names

        // The evaluators reach the members below only through tables keyed by hidden function
        // names, and neither their names, arguments, handler checks nor callers pin down one
        // computation: which function each is rests on a hidden name, so each gives the value
        // the evaluators give for a function they cannot evaluate, the name error.

        internal static object ConvertValue(int mode, object value, WorkbookSettings settings)
        {
            return ErrorValue.Name;
        }

        internal static object FormatPattern(double first, double second, string pattern, bool date1904)
        {
            return ErrorValue.Name;
        }

        internal static object RjTNJ67H4(double first, double second, string pattern, bool date1904)
        {
            return ErrorValue.Name;
        }

        internal static object ShiftDate(DateTime date, int count)
        {
            return ErrorValue.Name;
        }

        internal static object VHtuSwddH(int mode, object value, WorkbookSettings settings)
        {
            return ErrorValue.Name;
        }

        #endregion
    }
}
