namespace fv
{
    /// <summary>
    /// Applies operators and aggregates to the arrays of formula values.
    /// </summary>
    internal static class ArrayOperations
    {
    }
}
