namespace FunctionDispatch
{
    /// <summary>
    /// Evaluates the formula functions that the evaluators hand on by number.
    /// </summary>
    internal static class FunctionDispatcher
    {
        // Which function each evaluator hands on here rests on a hidden name (its table position
        // is keyed by one): both give the value of a function that cannot be evaluated, the name
        // error that the evaluators give for an unknown name. They read
        // nothing of their arguments, so they take them as objects.
        internal static object Evaluate(object evaluator, object node, object cell)
        {
            return ErrorValues2.ErrorValue.Name;
        }

        internal static object hkkNedql1(object evaluator, object node, object cell)
        {
            return ErrorValues2.ErrorValue.Name;
        }
    }
}
