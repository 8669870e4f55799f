using System;
using Aspose.Cells;
using Conversions;
using FunctionCriteria;
using ErrorValue = ErrorValues2.ErrorValue;

namespace FormulaComparisons
{
    /// <summary>
    /// Compares formula values and applies the comparison operators.
    /// </summary>
    /// <remarks>
    /// It holds the scalar forms of the operators that the evaluators' operator handlers call
    /// by token code (3 and 4 with their unary forms 18 and 19, 6 for the divide token and 7 for
    /// the power token), the negation and the comparisons of two values; the array forms are in
    /// fv.ArrayOperations. In the arithmetic, blanks count as 0, error values pass through (the
    /// left one first) and text must read as a number. The comparisons order values as
    /// CriteriaHelper does.
    /// </remarks>
    internal static class ComparisonOperators
    {
        #region arithmetic

        /// <summary>
        /// The sum (add set) or the difference of two values: the handler of token 3, whose unary
        /// form gives its operand as a number, passes true; the handler of token 4, whose unary
        /// form negates, passes false.
        /// </summary>
        internal static object dyu(Workbook workbook, object left, object right, bool add)
        {
            object a = ValueConverter.ToNumber(left, workbook.Settings.Date1904);
            if (a is ErrorValue)
            {
                return a;
            }
            object b = ValueConverter.ToNumber(right, workbook.Settings.Date1904);
            if (b is ErrorValue)
            {
                return b;
            }
            return add ? (double)a + (double)b : (double)a - (double)b;
        }

        internal static object Compare(Workbook workbook, object left, object right, bool add)
        {
            return dyu(workbook, left, right, add);
        }

        /// <summary>
        /// The quotient of two values; #DIV/0! when the divisor is 0. The handlers of the divide
        /// token (code 6, which answer #DIV/0! themselves for a blank divisor) call it, the second
        /// evaluator's under the name Subtract.
        /// </summary>
        internal static object GclPD7U9W(Workbook workbook, object left, object right)
        {
            object a = ValueConverter.ToNumber(left, workbook.Settings.Date1904);
            if (a is ErrorValue)
            {
                return a;
            }
            object b = ValueConverter.ToNumber(right, workbook.Settings.Date1904);
            if (b is ErrorValue)
            {
                return b;
            }
            if ((double)b == 0.0)
            {
                return ErrorValue.Div0;
            }
            return ValueConverter.aqERall6L((double)a / (double)b);
        }

        internal static object Subtract(Workbook workbook, object left, object right)
        {
            return GclPD7U9W(workbook, left, right);
        }

        /// <summary>
        /// The left value raised to the power of the right one, for the handlers of the power
        /// token (code 7); #NUM! for 0 to the power 0 or a result that is no finite number, #DIV/0!
        /// for 0 to a negative power.
        /// </summary>
        internal static object BQYpk0n6i(Workbook workbook, object left, object right)
        {
            object a = ValueConverter.ToNumber(left, workbook.Settings.Date1904);
            if (a is ErrorValue)
            {
                return a;
            }
            object b = ValueConverter.ToNumber(right, workbook.Settings.Date1904);
            if (b is ErrorValue)
            {
                return b;
            }
            double x = (double)a;
            double y = (double)b;
            if (x == 0 && y == 0)
            {
                return ErrorValue.Num;
            }
            if (x == 0 && y < 0)
            {
                return ErrorValue.Div0;
            }
            return ValueConverter.aqERall6L(Math.Pow(x, y));
        }

        internal static object Calculate(Workbook workbook, object left, object right)
        {
            return BQYpk0n6i(workbook, left, right);
        }

        #endregion

        #region logic and comparison

        /// <summary>
        /// True when two values are equal, compared as CriteriaHelper orders them; an error value
        /// on either side is returned. The caller settles blanks first.
        /// </summary>
        internal static object TFISCHldr(Workbook workbook, object left, object right)
        {
            return CriteriaHelper.cvT4rc2Qw(left, right, "=", workbook.Settings.Date1904);
        }

        /// <summary>
        /// The negation of one value, as the second evaluator's handler negates: a boolean is
        /// turned over, a number or a date is true when it is 0 and false otherwise, and anything
        /// else gives #VALUE!. The caller settles blanks, error values and arrays first.
        /// </summary>
        internal static object Evaluate(Workbook workbook, object value)
        {
            if (value is bool)
            {
                return !(bool)value;
            }
            if (value is double)
            {
                return (double)value == 0.0;
            }
            if (value is DateTime)
            {
                return CellsHelper.GetDoubleFromDateTime((DateTime)value, workbook.Settings.Date1904) == 0.0;
            }
            if (value is ErrorValue)
            {
                return value;
            }
            return ErrorValue.Value;
        }

        /// <summary>
        /// True when the left value is greater than the right one (comparison mode 1).
        /// </summary>
        internal static object dyv(object left, object right, Workbook workbook)
        {
            return CriteriaHelper.cvT4rc2Qw(left, right, ">", workbook.Settings.Date1904);
        }

        internal static object CompareGreater(object left, object right, Workbook workbook)
        {
            return dyv(left, right, workbook);
        }

        /// <summary>
        /// True when the two values are equal (comparison mode 0).
        /// </summary>
        internal static object bCMnFRfql(object left, object right, Workbook workbook)
        {
            return CriteriaHelper.cvT4rc2Qw(left, right, "=", workbook.Settings.Date1904);
        }

        internal static object CompareEqual(object left, object right, Workbook workbook)
        {
            return bCMnFRfql(left, right, workbook);
        }

        /// <summary>
        /// True when the left value is less than the right one (comparison mode -1).
        /// </summary>
        internal static object VMEKY5qJI(object left, object right, Workbook workbook)
        {
            return CriteriaHelper.cvT4rc2Qw(left, right, "<", workbook.Settings.Date1904);
        }

        internal static object CompareLess(object left, object right, Workbook workbook)
        {
            return VMEKY5qJI(left, right, workbook);
        }

        #endregion
    }
}
