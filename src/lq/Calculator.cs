namespace lq
{
    /// <summary>
    /// Calculates the formulas of cells.
    /// </summary>
    internal static class Calculator
    {
    }
}
