namespace AlternateFunctions
{
    /// <summary>
    /// Evaluates the alternate value-conversion function of formulas.
    /// </summary>
    internal static class AlternateValueFunctions
    {
    }
}
