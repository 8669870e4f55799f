using System;
using System.Collections;
using Aspose.Cells;
using FormulaComparisons;
using ErrorValue = ErrorValues2.ErrorValue;

namespace ArrayOperators
{
    /// <summary>
    /// Element-wise array forms of the formula operators.
    /// </summary>
    /// <remarks>
    /// Arrays are arrays of rows. Two operands combine item by item into an array as large as the
    /// larger of them in each direction; an operand of one row or one column (or a scalar) is
    /// repeated along the other, and a position that one operand lacks gives #N/A. Each item is
    /// computed by the scalar operator of ComparisonOperators that the same handler calls for
    /// scalars, so the first evaluator's obfuscated names and the second's readable ones
    /// forward to the same work.
    /// </remarks>
    internal static class ArrayOperations
    {
        #region operators

        /// <summary>
        /// The products of the items of two operands.
        /// </summary>
        internal static object Multiply(Workbook workbook, object left, object right)
        {
            return Combine(left, right, (a, b) =>
            {
                object x = Conversions.ValueConverter.ToNumber(a, workbook.Settings.Date1904);
                if (x is ErrorValue)
                {
                    return x;
                }
                object y = Conversions.ValueConverter.ToNumber(b, workbook.Settings.Date1904);
                if (y is ErrorValue)
                {
                    return y;
                }
                return Conversions.ValueConverter.aqERall6L((double)x * (double)y);
            });
        }

        internal static object cGkdhH6P9(Workbook workbook, object left, object right)
        {
            return Multiply(workbook, left, right);
        }

        /// <summary>
        /// The quotients of the items of two operands, for the handlers of the divide token
        /// (their scalar form is ComparisonOperators.Subtract, which divides).
        /// </summary>
        internal static object Subtract(Workbook workbook, object left, object right)
        {
            return Combine(left, right, (a, b) => ComparisonOperators.Subtract(workbook, a, b));
        }

        internal static object xCN87pQJT(Workbook workbook, object left, object right)
        {
            return Subtract(workbook, left, right);
        }

        /// <summary>
        /// The items of the left operand raised to the powers of the right one, for the handlers
        /// of the power token.
        /// </summary>
        internal static object Calculate(Workbook workbook, object left, object right)
        {
            return Combine(left, right, (a, b) => ComparisonOperators.Calculate(workbook, a, b));
        }

        internal static object dyr(Workbook workbook, object left, object right)
        {
            return Calculate(workbook, left, right);
        }

        /// <summary>
        /// Whether the items of two operands are equal, item by item; two blank items are equal.
        /// </summary>
        internal static object TFISCHldr(Workbook workbook, object left, object right)
        {
            return Combine(left, right, (a, b) =>
            {
                if (a == null && b == null)
                {
                    return true;
                }
                return ComparisonOperators.TFISCHldr(workbook, a, b);
            });
        }

        /// <summary>
        /// The negation of each item; a blank item gives true.
        /// </summary>
        internal static object Evaluate(Workbook workbook, object value)
        {
            return Combine(value, null, (a, b) => a == null ? (object)true : ComparisonOperators.Evaluate(workbook, a));
        }

        /// <summary>
        /// The comparison of each item of left with right (an array or a value): mode -1 less
        /// than, 0 equal, 1 greater than; any other mode gives null items.
        /// </summary>
        internal static object CompareArray(object[][] left, object right, Workbook workbook, int comparison)
        {
            return Combine(left, right, (a, b) =>
            {
                switch (comparison)
                {
                    case -1:
                        return ComparisonOperators.CompareLess(a, b, workbook);
                    case 0:
                        return ComparisonOperators.CompareEqual(a, b, workbook);
                    case 1:
                        return ComparisonOperators.CompareGreater(a, b, workbook);
                }
                return null;
            });
        }

        internal static object Nbo9ntjrn(object[][] left, object right, Workbook workbook, int mode)
        {
            return CompareArray(left, right, workbook, mode);
        }

        /// <summary>
        /// The absolute value of each item: numbers and dates (as serial numbers), booleans as 1
        /// or 0, blanks as 0; text gives #VALUE!.
        /// </summary>
        internal static object VMEKY5qJI(Workbook workbook, object value)
        {
            return Combine(value, null, (a, b) =>
            {
                if (a == null)
                {
                    return 0.0;
                }
                if (a is ErrorValue)
                {
                    return a;
                }
                if (a is double)
                {
                    return Math.Abs((double)a);
                }
                if (a is DateTime)
                {
                    return Math.Abs(CellsHelper.GetDoubleFromDateTime((DateTime)a, workbook.Settings.Date1904));
                }
                if (a is bool)
                {
                    return (bool)a ? 1.0 : 0.0;
                }
                return ErrorValue.Value;
            });
        }

        /// <summary>
        /// The texts of the items of two arrays joined item by item.
        /// </summary>
        internal static object Concatenate(Array left, Array right)
        {
            return Combine(left, right, Join);
        }

        internal static object KUJLxn9Mb(Array left, Array right)
        {
            return Concatenate(left, right);
        }

        /// <summary>
        /// The text of each item of an array with the text of value after it.
        /// </summary>
        internal static object ConcatenateValue(Array left, object value)
        {
            return Combine(left, value, Join);
        }

        private static object Join(object a, object b)
        {
            object x = a == null ? "" : Conversions.ValueConverter.ToText(a);
            if (x is ErrorValue)
            {
                return x;
            }
            object y = b == null ? "" : Conversions.ValueConverter.ToText(b);
            if (y is ErrorValue)
            {
                return y;
            }
            return (string)x + (string)y;
        }

        #endregion

        #region counts and tests

        /// <summary>
        /// Whether an array holds a number (a double or a date).
        /// </summary>
        internal static object ContainsNumber(object value)
        {
            foreach (object item in Items(value))
            {
                if (item is double || item is DateTime)
                {
                    return true;
                }
            }
            return false;
        }

        internal static object BQYpk0n6i(object value)
        {
            return ContainsNumber(value);
        }

        /// <summary>
        /// The number of numbers (doubles and dates) in an array, for the counting handlers.
        /// </summary>
        internal static double WwPhGm61T(object value)
        {
            double count = 0;
            foreach (object item in Items(value))
            {
                if (item is double || item is DateTime)
                {
                    count++;
                }
            }
            return count;
        }

        internal static double SumValues(object value)
        {
            return WwPhGm61T(value);
        }

        /// <summary>
        /// The number of items of an array that are not blank.
        /// </summary>
        internal static double tx71WPVp8(object value)
        {
            double count = 0;
            foreach (object item in Items(value))
            {
                if (item != null)
                {
                    count++;
                }
            }
            return count;
        }

        internal static double SumAll(object value)
        {
            return tx71WPVp8(value);
        }

        /// <summary>
        /// The number of blank items (null or empty text) of an array.
        /// </summary>
        internal static double HlQx7oHXf(object value)
        {
            double count = 0;
            foreach (object item in Items(value))
            {
                if (item == null || (item is string && ((string)item).Length == 0))
                {
                    count++;
                }
            }
            return count;
        }

        internal static double CountEmpty(object value)
        {
            return HlQx7oHXf(value);
        }

        /// <summary>
        /// Whether two arrays have the same number of rows and the same row lengths.
        /// </summary>
        internal static bool HaveSameShape(Array first, Array second)
        {
            object[][] a = Rows(first);
            object[][] b = Rows(second);
            if (a.Length != b.Length)
            {
                return false;
            }
            for (int i = 0; i < a.Length; i++)
            {
                int lengthA = a[i] == null ? 0 : a[i].Length;
                int lengthB = b[i] == null ? 0 : b[i].Length;
                if (lengthA != lengthB)
                {
                    return false;
                }
            }
            return true;
        }

        internal static bool bCMnFRfql(Array first, Array second)
        {
            return HaveSameShape(first, second);
        }

        /// <summary>
        /// Adds to firstValues and secondValues the items at the same place of two arrays of one
        /// shape where both are numbers (dates as serial numbers); the first error value found in
        /// either is returned, otherwise null.
        /// </summary>
        internal static object CollectPairs(Workbook workbook, Array first, Array second, ArrayList firstValues, ArrayList secondValues)
        {
            object[][] a = Rows(first);
            object[][] b = Rows(second);
            for (int i = 0; i < a.Length && i < b.Length; i++)
            {
                if (a[i] == null || b[i] == null)
                {
                    continue;
                }
                for (int j = 0; j < a[i].Length && j < b[i].Length; j++)
                {
                    object x = a[i][j];
                    object y = b[i][j];
                    if (x is ErrorValue)
                    {
                        return x;
                    }
                    if (y is ErrorValue)
                    {
                        return y;
                    }
                    if ((x is double || x is DateTime) && (y is double || y is DateTime))
                    {
                        firstValues.Add(Conversions.ValueConverter.ToNumber(x, workbook.Settings.Date1904));
                        secondValues.Add(Conversions.ValueConverter.ToNumber(y, workbook.Settings.Date1904));
                    }
                }
            }
            return null;
        }

        internal static object dys(Workbook workbook, Array first, Array second, ArrayList firstValues, ArrayList secondValues)
        {
            return CollectPairs(workbook, first, second, firstValues, secondValues);
        }

        /// <summary>
        /// Whether two cells hold the same formula tokens, which is how the cells of one array
        /// formula are told apart from others.
        /// </summary>
        internal static bool hkkNedql1(byte[] first, byte[] second)
        {
            if (first == second)
            {
                return true;
            }
            if (first == null || second == null || first.Length != second.Length)
            {
                return false;
            }
            for (int i = 0; i < first.Length; i++)
            {
                if (first[i] != second[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The values (null ones left null) brought to one shape as arrays of rows, as large as the
        /// largest of them in each direction: a scalar fills the shape, an array of one row or one
        /// column is repeated, and a place an array lacks holds #N/A.
        /// </summary>
        internal static object[] dyq(object[] values)
        {
            int rows = 1;
            int columns = 1;
            object[][][] shaped = new object[values.Length][][];
            for (int k = 0; k < values.Length; k++)
            {
                if (values[k] == null)
                {
                    continue;
                }
                shaped[k] = Rows(values[k]);
                rows = Math.Max(rows, shaped[k].Length);
                columns = Math.Max(columns, Width(shaped[k]));
            }
            object[] result = new object[values.Length];
            for (int k = 0; k < values.Length; k++)
            {
                if (shaped[k] != null)
                {
                    result[k] = Expand(shaped[k], rows, columns);
                }
            }
            return result;
        }

        #endregion

        #region helpers

        private static object Combine(object left, object right, Func<object, object, object> operation)
        {
            object[][] a = Rows(left);
            object[][] b = Rows(right);
            int rows = Math.Max(a.Length, b.Length);
            int columns = Math.Max(Width(a), Width(b));
            object[][] x = Expand(a, rows, columns);
            object[][] y = Expand(b, rows, columns);
            object[][] result = new object[rows][];
            for (int i = 0; i < rows; i++)
            {
                result[i] = new object[columns];
                for (int j = 0; j < columns; j++)
                {
                    object first = x[i][j];
                    object second = y[i][j];
                    result[i][j] = first is ErrorValue ? first : (second is ErrorValue ? second : operation(first, second));
                }
            }
            return result;
        }

        private static object[][] Rows(object value)
        {
            if (value is object[][])
            {
                return (object[][])value;
            }
            Array array = value as Array;
            if (array == null)
            {
                return new object[][] { new object[] { value } };
            }
            object[][] rows = new object[array.Length][];
            for (int i = 0; i < array.Length; i++)
            {
                object row = array.GetValue(i);
                Array items = row as Array;
                if (items == null)
                {
                    rows[i] = new object[] { row };
                    continue;
                }
                rows[i] = new object[items.Length];
                items.CopyTo(rows[i], 0);
            }
            return rows;
        }

        private static int Width(object[][] rows)
        {
            int width = 0;
            foreach (object[] row in rows)
            {
                if (row != null && row.Length > width)
                {
                    width = row.Length;
                }
            }
            return width;
        }

        private static object[][] Expand(object[][] source, int rows, int columns)
        {
            int width = Width(source);
            object[][] result = new object[rows][];
            for (int i = 0; i < rows; i++)
            {
                result[i] = new object[columns];
                object[] row = source.Length == 1 ? source[0] : (i < source.Length ? source[i] : null);
                for (int j = 0; j < columns; j++)
                {
                    if (i >= source.Length && source.Length != 1)
                    {
                        result[i][j] = ErrorValue.NA;
                    }
                    else if (row == null)
                    {
                        result[i][j] = null;
                    }
                    else if (width == 1 && row.Length == 1)
                    {
                        result[i][j] = row[0];
                    }
                    else if (j < row.Length)
                    {
                        result[i][j] = row[j];
                    }
                    else
                    {
                        result[i][j] = ErrorValue.NA;
                    }
                }
            }
            return result;
        }

        private static IEnumerable Items(object value)
        {
            foreach (object[] row in Rows(value))
            {
                if (row == null)
                {
                    continue;
                }
                foreach (object item in row)
                {
                    yield return item;
                }
            }
        }

        #endregion
    }
}
