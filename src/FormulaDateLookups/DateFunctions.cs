using System;
using ErrorValue = ErrorValues2.ErrorValue;

namespace FormulaDateLookups
{
    /// <summary>
    /// Date lookups of the formula functions.
    /// </summary>
    internal static class DateFunctions
    {
        /// <summary>
        /// The two-argument form of the lookup handlers: value is looked up in the first row of
        /// table when it is wider than tall, else in its first column, as the three-argument form
        /// looks it up (the last key at or below value, scanning from the end, compared as
        /// CriteriaHelper orders values), and the item at the same place of the last row or
        /// column is returned. #N/A when no key is at or below value.
        /// </summary>
        internal static object RjTNJ67H4(object value, object table, bool date1904)
        {
            if (value is ErrorValue)
            {
                return value;
            }
            Array rows = table as Array;
            if (rows == null)
            {
                object order = FunctionCriteria.CriteriaHelper.LbnLWgJOo(value, table, date1904, true);
                if (order is ErrorValue)
                {
                    return order;
                }
                return (double)order >= 0 ? table : ErrorValue.NA;
            }
            int rowCount = rows.Length;
            Array first = rowCount > 0 ? rows.GetValue(0) as Array : null;
            if (first == null)
            {
                return ErrorValue.NA;
            }
            int columnCount = first.Length;
            bool byRow = columnCount > rowCount;
            int count = byRow ? columnCount : rowCount;
            for (int k = count - 1; k >= 0; k--)
            {
                object key = byRow ? first.GetValue(k) : Item(rows, k, 0);
                if (key == null)
                {
                    continue;
                }
                object order = FunctionCriteria.CriteriaHelper.LbnLWgJOo(value, key, date1904, true);
                if (order is ErrorValue)
                {
                    return order;
                }
                if ((double)order < 0)
                {
                    continue;
                }
                return byRow ? Item(rows, rowCount - 1, k) : Item(rows, k, columnCount - 1);
            }
            return ErrorValue.NA;
        }

        private static object Item(Array rows, int row, int column)
        {
            Array items = rows.GetValue(row) as Array;
            if (items == null || column >= items.Length)
            {
                return null;
            }
            return items.GetValue(column);
        }
    }
}
