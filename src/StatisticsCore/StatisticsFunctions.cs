namespace StatisticsCore
{
    /// <summary>
    /// The depreciation calculation of formulas.
    /// </summary>
    internal static class StatisticsFunctions
    {
        /// <summary>
        /// The rate per period at which periods payments of payment pay off presentValue down to
        /// futureValue (payments at the beginning of a period when type is 1), solved from guess
        /// by the annuity equation; where it finds no root it gives the solver's fallback value,
        /// a hidden string. The second evaluator's handler calls it under this name in the branch
        /// where the first evaluator's calls the rate solver (fl.StatisticsFunctions.SolveRate),
        /// with the same arguments and checks.
        /// </summary>
        internal static object CalculateDepreciation(double periods, double payment, double presentValue, double futureValue, double type, double guess)
        {
            return new InterestSolverMath.AmortizationFunction().Solve(periods, payment, presentValue, futureValue, type, guess);
        }
    }
}
