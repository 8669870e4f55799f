namespace ValueFunctions
{
    /// <summary>
    /// Evaluates the value-conversion function of formulas.
    /// </summary>
    internal static class ValueFunctionHelper
    {
    }
}
