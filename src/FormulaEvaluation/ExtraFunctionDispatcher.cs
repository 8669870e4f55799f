namespace FormulaEvaluation
{
    /// <summary>
    /// Evaluates the further formula functions that the evaluator hands on by number.
    /// </summary>
    internal static class ExtraFunctionDispatcher
    {
    }
}
