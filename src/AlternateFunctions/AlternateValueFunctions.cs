namespace AlternateFunctions
{
    /// <summary>
    /// Evaluates the alternate value-conversion function of formulas.
    /// </summary>
    internal static class AlternateValueFunctions
    {
        #region functions known by hidden names

        // The evaluators reach the members below only through tables keyed by hidden function
        // names, and neither their names, arguments, handler checks nor callers pin down one
        // computation: which function each is rests on a hidden name, so each gives the value
        // the evaluators give for a function they cannot evaluate, the name error.

        internal static object Apply(object value)
        {
            return ErrorValues2.ErrorValue.Name;
        }

        internal static object Evaluate(object value)
        {
            return ErrorValues2.ErrorValue.Name;
        }

        #endregion
    }
}
