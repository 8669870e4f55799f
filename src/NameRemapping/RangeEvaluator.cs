namespace NameRemapping
{
    /// <summary>
    /// Evaluates references to cells and ranges of external workbooks.
    /// </summary>
    internal static class RangeEvaluator
    {
    }
}
