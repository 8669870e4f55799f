using System;
using ErrorValue = ErrorValues2.ErrorValue;

namespace FinancialHelpers
{
    /// <summary>
    /// Financial and comparison helpers of the formula functions.
    /// </summary>
    /// <remarks>
    /// The first evaluator's handlers and the second's call these at the same positions of their
    /// dispatch tables with the same argument shapes; where one handler names the job
    /// (EvaluatePresentValue, EvaluateDiscount, EvaluateCombinations, EvaluatePermutations) or the
    /// call's arguments do (NetPresentValue(nper, pmt, fv, rate, due), PowerPair(rate, nper)), the
    /// other's member forwards. A rate is per period; money paid out comes out negative; due is
    /// true (non-zero) for payments at the beginning of a period.
    /// </remarks>
    internal static class FinancialFunctions
    {
        #region present values

        /// <summary>
        /// The present value of nper payments of pmt at rate (EvaluatePresentValue: three numbers
        /// and the due flag).
        /// </summary>
        internal static object a5GSiQIxO(double rate, double nper, double pmt, bool due)
        {
            return PresentValue(rate, nper, pmt, 0.0, due ? 1.0 : 0.0);
        }

        /// <summary>
        /// The second evaluator's present value of an annuity (same position and arguments as
        /// a5GSiQIxO).
        /// </summary>
        internal static object Annuity(double rate, double nper, double pmt, bool due)
        {
            return a5GSiQIxO(rate, nper, pmt, due);
        }

        /// <summary>
        /// The value discounted back over nper periods at rate (EvaluateDiscount). The second
        /// evaluator names the three arguments as it names the first three of the present value.
        /// </summary>
        internal static object g9bKuX5Ne(double rate, double nper, double value)
        {
            if (rate <= -1.0)
            {
                return ErrorValue.Num;
            }
            return Finite(value / Math.Pow(1.0 + rate, nper));
        }

        internal static object ThreeArgumentSeries(double rate, double nper, double value)
        {
            return g9bKuX5Ne(rate, nper, value);
        }

        /// <summary>
        /// The present value of nper payments of pmt and of fv at their end, at rate; due other
        /// than 0 puts the payments at the beginning of each period.
        /// </summary>
        internal static object NetPresentValue(double nper, double pmt, double fv, double rate, double due)
        {
            return PresentValue(rate, nper, pmt, fv, due != 0 ? 1.0 : 0.0);
        }

        /// <summary>
        /// The first evaluator's handler at the position of NetPresentValue (its name,
        /// EvaluateAmortization, does not match the second's; the arguments and their defaults
        /// are the same).
        /// </summary>
        internal static object I9w8lyaWr(double nper, double pmt, double fv, double rate, double due)
        {
            return NetPresentValue(nper, pmt, fv, rate, due);
        }

        /// <summary>
        /// What 1 grows to over nper periods at rate.
        /// </summary>
        internal static object PowerPair(double rate, double nper)
        {
            if (rate <= -1.0 && nper != Math.Floor(nper))
            {
                return ErrorValue.Num;
            }
            return Finite(Math.Pow(1.0 + rate, nper));
        }

        internal static object fx3HAF3jb(double rate, double nper)
        {
            return PowerPair(rate, nper);
        }

        private static object PresentValue(double rate, double nper, double pmt, double fv, double due)
        {
            if (rate == 0)
            {
                return Finite(-(pmt * nper + fv));
            }
            if (rate <= -1.0)
            {
                return ErrorValue.Num;
            }
            double growth = Math.Pow(1.0 + rate, nper);
            return Finite(-(pmt * (1.0 + rate * due) * (growth - 1.0) / rate + fv) / growth);
        }

        #endregion

        #region combinations

        /// <summary>
        /// The number of combinations of second items out of first (EvaluateCombinations; the
        /// rounding to whole numbers is left to this callee).
        /// </summary>
        internal static object JIhYoaMJN(double count, double chosen)
        {
            return ConversionLibrary.ConversionFunctions.Combin(count, chosen);
        }

        internal static object CombinationPair(double count, double chosen)
        {
            return JIhYoaMJN(count, chosen);
        }

        /// <summary>
        /// The number of ordered selections of second items out of first (EvaluatePermutations).
        /// </summary>
        internal static object iTRpWyws2(double count, double chosen)
        {
            return StatisticsLibrary.StatisticsFunctions.Permut(count, chosen);
        }

        /// <summary>
        /// The second evaluator's handler at the position of EvaluatePermutations.
        /// </summary>
        internal static object CalculateWithTwoArguments(double count, double chosen)
        {
            return iTRpWyws2(count, chosen);
        }

        #endregion

        private static object Finite(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return ErrorValue.Num;
            }
            return value;
        }
        #region functions known by hidden names

        // The evaluators reach the members below only through tables keyed by hidden function
        // names, and neither their names, arguments, handler checks nor callers pin down one
        // computation: which function each is rests on a hidden name, so each gives the value
        // the evaluators give for a function they cannot evaluate, the name error. The
        // workbook settings, which they do not read, come as objects.

        internal static object CalculateWithThreeArguments(double first, double second, double third)
        {
            return ErrorValue.Name;
        }

        internal static object CalculateWithThreeArgumentsAlternate(double first, double second, double third)
        {
            return ErrorValue.Name;
        }

        internal static object Compare(object left, object right, object settings)
        {
            return ErrorValue.Name;
        }

        internal static object CompoundGrowth(double pmt, double pv, int nper)
        {
            return ErrorValue.Name;
        }

        internal static object Compute(int first, double second, bool option)
        {
            return ErrorValue.Name;
        }

        internal static object EYiP5KyOP(double first, double second, int third)
        {
            return ErrorValue.Name;
        }

        internal static object eyx(double first, double second, bool option)
        {
            return ErrorValue.Name;
        }

        internal static object eyy(double first, double second, double third)
        {
            return ErrorValue.Name;
        }

        internal static object eyz(object value, object range, object settings)
        {
            return ErrorValue.Name;
        }

        internal static object FourArgumentSeries(int first, int second, double third, bool option)
        {
            return ErrorValue.Name;
        }

        internal static object HHJk4T5HY(double first, double second, double third, double fourth, double fifth)
        {
            return ErrorValue.Name;
        }

        internal static object P6Dj1TbrM(double first, double second, double third)
        {
            return ErrorValue.Name;
        }

        internal static object RateSeries(double nper, double pmt, double fv, double rate, double due)
        {
            return ErrorValue.Name;
        }

        internal static object RjTNJ67H4(int first, int second, double third, bool option)
        {
            return ErrorValue.Name;
        }

        internal static object TwoValueTest(double first, double second, bool option)
        {
            return ErrorValue.Name;
        }

        internal static object VHtuSwddH(int first, double second, bool option)
        {
            return ErrorValue.Name;
        }

        #endregion
    }
}
