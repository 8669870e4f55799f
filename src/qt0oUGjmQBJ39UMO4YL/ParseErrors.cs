namespace qt0oUGjmQBJ39UMO4YL
{
    /// <summary>
    /// The token bytes that stand for errors in compiled formulas.
    /// </summary>
    internal static class ParseErrors
    {
    }
}
