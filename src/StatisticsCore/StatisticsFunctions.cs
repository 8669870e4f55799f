using System;
using ErrorValue = ErrorValues2.ErrorValue;

namespace StatisticsCore
{
    /// <summary>
    /// The depreciation calculation of formulas.
    /// </summary>
    internal static class StatisticsFunctions
    {
        /// <summary>
        /// The rate per period at which periods payments of payment pay off presentValue down to
        /// futureValue (payments at the beginning of a period when type is 1), by Newton's method
        /// from guess; #NUM! when it does not converge. The second evaluator's handler calls it
        /// under this name in the branch where the first evaluator's calls the rate solver
        /// (fl.StatisticsFunctions.SolveRate), with the same arguments and checks.
        /// </summary>
        internal static object CalculateDepreciation(double periods, double payment, double presentValue, double futureValue, double type, double guess)
        {
            double rate = guess;
            for (int i = 0; i < 100; i++)
            {
                double value = Balance(rate, periods, payment, presentValue, futureValue, type);
                double step = Math.Max(1e-7, Math.Abs(rate) * 1e-7);
                double slope = (Balance(rate + step, periods, payment, presentValue, futureValue, type) - Balance(rate - step, periods, payment, presentValue, futureValue, type)) / (2.0 * step);
                if (slope == 0 || double.IsNaN(slope) || double.IsInfinity(slope))
                {
                    return ErrorValue.Num;
                }
                double next = rate - value / slope;
                if (double.IsNaN(next) || double.IsInfinity(next) || next <= -1.0)
                {
                    return ErrorValue.Num;
                }
                if (Math.Abs(next - rate) < 1e-10)
                {
                    return next;
                }
                rate = next;
            }
            return ErrorValue.Num;
        }

        /// <summary>
        /// What is left of the loan after the periods at rate: 0 at the rate sought.
        /// </summary>
        private static double Balance(double rate, double periods, double payment, double pv, double fv, double type)
        {
            if (Math.Abs(rate) < 1e-12)
            {
                return pv + payment * periods + fv;
            }
            double growth = Math.Pow(1.0 + rate, periods);
            return pv * growth + payment * (1.0 + rate * type) * (growth - 1.0) / rate + fv;
        }
    }
}
