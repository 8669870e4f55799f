namespace ed
{
    /// <summary>
    /// Computes the t-tests of formulas.
    /// </summary>
    internal static class ModeSelector
    {
    }
}
