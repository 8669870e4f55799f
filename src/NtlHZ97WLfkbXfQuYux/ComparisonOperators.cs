namespace NtlHZ97WLfkbXfQuYux
{
    /// <summary>
    /// Compares formula values and applies the comparison operators.
    /// </summary>
    internal static class ComparisonOperators
    {
    }
}
