namespace cu
{
    /// <summary>
    /// Date arithmetic and year fractions of the formula functions.
    /// </summary>
    internal static class FinanceFunctions
    {
    }
}
