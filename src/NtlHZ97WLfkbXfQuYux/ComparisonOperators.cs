using System;
using Aspose.Cells;
using Conversions;
using ErrorValue = ErrorValues2.ErrorValue;

namespace NtlHZ97WLfkbXfQuYux
{
    /// <summary>
    /// Compares formula values and applies the comparison operators.
    /// </summary>
    /// <remarks>
    /// It holds the scalar forms of the arithmetic operators (addition and subtraction, division,
    /// power), EXACT, NOT and the three rounding functions; the array forms are in
    /// fv.ArrayOperations. Blanks count as 0, error values pass through (the left one first),
    /// and text must read as a number.
    /// </remarks>
    internal static class ComparisonOperators
    {
        #region arithmetic

        /// <summary>
        /// The sum (add set) or the difference of two values.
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
        /// The quotient of two values; #DIV/0! when the divisor is 0.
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
        /// The power of two values (POWER, ^); #NUM! for 0^0, a negative base with a fractional
        /// exponent or a result past the largest double, #DIV/0! for 0 to a negative power.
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

        #region text and logic

        /// <summary>
        /// True when the texts of two values are equal, case included (EXACT).
        /// </summary>
        internal static object TFISCHldr(Workbook workbook, object left, object right)
        {
            object a = ValueConverter.ToText(left);
            if (a is ErrorValue)
            {
                return a;
            }
            object b = ValueConverter.ToText(right);
            if (b is ErrorValue)
            {
                return b;
            }
            return string.Equals((string)a, (string)b, StringComparison.Ordinal);
        }

        /// <summary>
        /// The opposite of the boolean a value stands for (NOT).
        /// </summary>
        internal static object Evaluate(Workbook workbook, object value)
        {
            object flag = ValueConverter.Enggn44u5(value, workbook.Settings.Date1904);
            if (flag is bool)
            {
                return !(bool)flag;
            }
            return flag;
        }

        #endregion

        #region rounding

        /// <summary>
        /// The number rounded to digits places, halves away from zero (ROUND); negative digits
        /// round left of the point.
        /// </summary>
        internal static object bCMnFRfql(object number, object digits, Workbook workbook)
        {
            return Round(number, digits, workbook, 0);
        }

        internal static object CompareEqual(object number, object digits, Workbook workbook)
        {
            return bCMnFRfql(number, digits, workbook);
        }

        /// <summary>
        /// The number rounded away from zero to digits places (ROUNDUP).
        /// </summary>
        internal static object dyv(object number, object digits, Workbook workbook)
        {
            return Round(number, digits, workbook, 1);
        }

        internal static object CompareGreater(object number, object digits, Workbook workbook)
        {
            return dyv(number, digits, workbook);
        }

        /// <summary>
        /// The number rounded toward zero to digits places (ROUNDDOWN).
        /// </summary>
        internal static object VMEKY5qJI(object number, object digits, Workbook workbook)
        {
            return Round(number, digits, workbook, -1);
        }

        internal static object CompareLess(object number, object digits, Workbook workbook)
        {
            return VMEKY5qJI(number, digits, workbook);
        }

        private static object Round(object number, object digits, Workbook workbook, int mode)
        {
            object a = ValueConverter.ToNumber(number, workbook.Settings.Date1904);
            if (a is ErrorValue)
            {
                return a;
            }
            object b = ValueConverter.ToNumber(digits, workbook.Settings.Date1904);
            if (b is ErrorValue)
            {
                return b;
            }
            return RoundNumber((double)a, (int)Math.Truncate((double)b), mode);
        }

        /// <summary>
        /// Rounds value to digits places: mode 0 halves away from zero, 1 away from zero, -1
        /// toward zero. The value is taken at 15 significant digits, as cells show it.
        /// </summary>
        internal static double RoundNumber(double value, int digits, int mode)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return value;
            }
            if (Math.Abs(value) < 7.9e27 && digits > -28 && digits < 28)
            {
                decimal number = (decimal)value;
                decimal scale = 1m;
                for (int i = 0; i < Math.Abs(digits); i++)
                {
                    scale *= 10m;
                }
                decimal scaled = digits >= 0 ? number * scale : number / scale;
                decimal rounded;
                if (mode == 0)
                {
                    rounded = Math.Round(scaled, 0, MidpointRounding.AwayFromZero);
                }
                else if (mode > 0)
                {
                    rounded = scaled >= 0 ? Math.Ceiling(scaled) : Math.Floor(scaled);
                }
                else
                {
                    rounded = Math.Truncate(scaled);
                }
                return (double)(digits >= 0 ? rounded / scale : rounded * scale);
            }
            double factor = Math.Pow(10, digits);
            double shifted = value * factor;
            double result;
            if (mode == 0)
            {
                result = Math.Round(shifted, MidpointRounding.AwayFromZero);
            }
            else if (mode > 0)
            {
                result = shifted >= 0 ? Math.Ceiling(shifted) : Math.Floor(shifted);
            }
            else
            {
                result = Math.Truncate(shifted);
            }
            return result / factor;
        }

        #endregion
    }
}
