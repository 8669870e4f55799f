using System;
using System.Text;
using ErrorValue = ErrorValues2.ErrorValue;

namespace ConversionLibrary
{
    /// <summary>
    /// Number conversion and combinatorics helpers of the formula functions.
    /// </summary>
    /// <remarks>
    /// The functions give a double (or text for Roman), or an error value. Where the two
    /// evaluators call one function under two names (the same branch of their parallel dispatch
    /// code), the readable one holds the work and the other forwards to it.
    /// </remarks>
    internal static class ConversionFunctions
    {
        #region rounding and factorials

        /// <summary>
        /// The number rounded away from zero to an even integer.
        /// </summary>
        internal static object Even(double number)
        {
            double value = Math.Ceiling(Math.Abs(number));
            if (value % 2 != 0)
            {
                value++;
            }
            return number < 0 ? -value : value;
        }

        internal static object EYiP5KyOP(double number)
        {
            return Even(number);
        }

        /// <summary>
        /// The number rounded away from zero to an odd integer.
        /// </summary>
        internal static object Odd(double number)
        {
            double value = Math.Ceiling(Math.Abs(number));
            if (value % 2 == 0)
            {
                value++;
            }
            return number < 0 ? -value : value;
        }

        internal static object fx3HAF3jb(double number)
        {
            return Odd(number);
        }

        /// <summary>
        /// The factorial; #NUM! below 0 or past the largest double.
        /// </summary>
        internal static object Fact(int number)
        {
            if (number < 0 || number > 170)
            {
                return ErrorValue.Num;
            }
            double result = 1.0;
            for (int i = 2; i <= number; i++)
            {
                result *= i;
            }
            return result;
        }

        internal static object uhlvpC0ok(int number)
        {
            return Fact(number);
        }

        /// <summary>
        /// The double factorial, the product of every second number down from number;
        /// #NUM! below -1 or past the largest double.
        /// </summary>
        internal static object FactDouble(int number)
        {
            if (number < -1 || number > 300)
            {
                return ErrorValue.Num;
            }
            double result = 1.0;
            for (int i = number; i > 1; i -= 2)
            {
                result *= i;
            }
            if (double.IsInfinity(result))
            {
                return ErrorValue.Num;
            }
            return result;
        }

        internal static object soP3LMELq(int number)
        {
            return FactDouble(number);
        }

        /// <summary>
        /// The number of ways to choose chosen items out of count; #NUM! when chosen
        /// exceeds count or either is negative.
        /// </summary>
        internal static object Combin(double count, double chosen)
        {
            double n = Math.Floor(count);
            double k = Math.Floor(chosen);
            if (n < 0 || k < 0 || n < k)
            {
                return ErrorValue.Num;
            }
            if (k > n - k)
            {
                k = n - k;
            }
            double result = 1.0;
            for (double i = 1; i <= k; i++)
            {
                result = result * (n - k + i) / i;
            }
            if (double.IsInfinity(result))
            {
                return ErrorValue.Num;
            }
            return Math.Round(result);
        }

        internal static object eya(double count, double chosen)
        {
            return Combin(count, chosen);
        }

        #endregion

        #region sums

        /// <summary>
        /// The sum of the differences of the squares of pairs; #N/A for different
        /// lengths.
        /// </summary>
        internal static object SumX2MinusY2(double[] xs, double[] ys)
        {
            if (xs.Length != ys.Length)
            {
                return ErrorValue.NA;
            }
            double sum = 0.0;
            for (int i = 0; i < xs.Length; i++)
            {
                sum += xs[i] * xs[i] - ys[i] * ys[i];
            }
            return sum;
        }

        internal static object exy(double[] xs, double[] ys)
        {
            return SumX2MinusY2(xs, ys);
        }

        /// <summary>
        /// The sum of the sums of the squares of pairs; #N/A for different lengths.
        /// </summary>
        internal static object SumX2PlusY2(double[] xs, double[] ys)
        {
            if (xs.Length != ys.Length)
            {
                return ErrorValue.NA;
            }
            double sum = 0.0;
            for (int i = 0; i < xs.Length; i++)
            {
                sum += xs[i] * xs[i] + ys[i] * ys[i];
            }
            return sum;
        }

        internal static object VHtuSwddH(double[] xs, double[] ys)
        {
            return SumX2PlusY2(xs, ys);
        }

        /// <summary>
        /// The sum of the squares of the differences of pairs; #N/A for different
        /// lengths.
        /// </summary>
        internal static object SumXMinusY2(double[] xs, double[] ys)
        {
            if (xs.Length != ys.Length)
            {
                return ErrorValue.NA;
            }
            double sum = 0.0;
            for (int i = 0; i < xs.Length; i++)
            {
                sum += (xs[i] - ys[i]) * (xs[i] - ys[i]);
            }
            return sum;
        }

        internal static object HHJk4T5HY(double[] xs, double[] ys)
        {
            return SumXMinusY2(xs, ys);
        }

        #endregion

        #region roman numerals

        private static readonly char[] RomanLetters = { 'M', 'D', 'C', 'L', 'X', 'V', 'I' };

        private static readonly int[] RomanValues = { 1000, 500, 100, 50, 10, 5, 1 };

        /// <summary>
        /// The number from 0 to 3999 as roman numerals: form 0 is the classic writing,
        /// forms 1 to 4 allow ever longer subtractions (such as "LD" or "ID" for 499), so the
        /// text gets shorter.
        /// </summary>
        internal static object Roman(int number, int form)
        {
            if (number < 0 || number > 3999 || form < 0 || form > 4)
            {
                return ErrorValue.Value;
            }
            StringBuilder text = new StringBuilder();
            int value = number;
            for (int i = 0; i < RomanValues.Length; i += 2)
            {
                int digit = value / RomanValues[i];
                if (digit % 5 == 4)
                {
                    int larger = digit == 4 ? i - 1 : i - 2;
                    int smaller = i;
                    for (int step = 0; step < form && smaller < RomanValues.Length - 1; step++)
                    {
                        if (RomanValues[larger] - RomanValues[smaller + 1] <= value)
                        {
                            smaller++;
                        }
                        else
                        {
                            break;
                        }
                    }
                    text.Append(RomanLetters[smaller]).Append(RomanLetters[larger]);
                    value = value + RomanValues[smaller] - RomanValues[larger];
                }
                else
                {
                    if (digit > 4)
                    {
                        text.Append(RomanLetters[i - 1]);
                    }
                    text.Append(RomanLetters[i], digit % 5);
                    value %= RomanValues[i];
                }
            }
            return text.ToString();
        }

        internal static object a5GSiQIxO(int number, int form)
        {
            return Roman(number, form);
        }

        #endregion
        #region functions known by hidden names

        // The evaluators reach the members below only through tables keyed by hidden function
        // names, and neither their names, arguments, handler checks nor callers pin down one
        // computation: which function each is rests on a hidden name, so each gives the value
        // the evaluators give for a function they cannot evaluate, the name error.

        internal static object Calculate(double first, double second, double third, double[] values)
        {
            return ErrorValue.Name;
        }

        internal static object ComputeStatisticA(double[] values)
        {
            return ErrorValue.Name;
        }

        internal static object ComputeStatisticB(double[] values)
        {
            return ErrorValue.Name;
        }

        internal static object exz(double[] values)
        {
            return ErrorValue.Name;
        }

        internal static object iTRpWyws2(double[] values)
        {
            return ErrorValue.Name;
        }

        internal static object g9bKuX5Ne(int[] values)
        {
            return ErrorValue.Name;
        }

        internal static object I9w8lyaWr(double[] values)
        {
            return ErrorValue.Name;
        }

        internal static object JIhYoaMJN(int first, int second)
        {
            return ErrorValue.Name;
        }

        internal static object P6Dj1TbrM(int first, int second)
        {
            return ErrorValue.Name;
        }

        internal static object RjTNJ67H4(double first, double second, double third, double[] values)
        {
            return ErrorValue.Name;
        }

        #endregion
    }
}
