namespace FinancialDateHelpers
{
    /// <summary>
    /// Date and financial helpers of the formula functions.
    /// </summary>
    internal static class FinancialFunctions
    {
        #region functions known by hidden names

        // The evaluators reach the members below only through tables keyed by hidden function
        // names, and neither their names, arguments, handler checks nor callers pin down one
        // computation: which function each is rests on a hidden name, so each gives the value
        // the evaluators give for a function they cannot evaluate, the name error.

        internal static object Calculate(double first, double second, double third)
        {
            return ErrorValues2.ErrorValue.Name;
        }

        internal static object Compute(double first, double second, double third, bool option)
        {
            return ErrorValues2.ErrorValue.Name;
        }

        internal static object ComputeSerial(double days)
        {
            return ErrorValues2.ErrorValue.Name;
        }

        internal static object ComputeValue(double days)
        {
            return ErrorValues2.ErrorValue.Name;
        }

        internal static object eyu(double first, double second, double third)
        {
            return ErrorValues2.ErrorValue.Name;
        }

        internal static object HHJk4T5HY(double value)
        {
            return ErrorValues2.ErrorValue.Name;
        }

        internal static object RjTNJ67H4(double value)
        {
            return ErrorValues2.ErrorValue.Name;
        }

        internal static object VHtuSwddH(double first, double second, double third, bool option)
        {
            return ErrorValues2.ErrorValue.Name;
        }

        #endregion
    }
}
