namespace stDg3xWimh20RLI8bK9
{
    /// <summary>
    /// Evaluates the switch function of formulas.
    /// </summary>
    internal static class SwitchEvaluator
    {
    }
}
