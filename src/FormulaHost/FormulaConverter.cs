namespace FormulaHost
{
    /// <summary>
    /// Converts formulas between their stored and displayed forms.
    /// </summary>
    internal static class FormulaConverter
    {
    }
}
