namespace AlternateDispatch
{
    /// <summary>
    /// Evaluates the further formula functions that the evaluator hands on by number.
    /// </summary>
    internal static class AlternateDispatcher
    {
        // Which function the evaluator hands on here rests on a hidden name (its table position is
        // keyed by one): it gives the name error, as the evaluator does for an unknown name.
        // It reads nothing of its arguments, so it takes them as objects.
        internal static object yiPNpruUd(object evaluator, object node, object cell)
        {
            return ErrorValues2.ErrorValue.Name;
        }
    }
}
