namespace a2EAifjNIUWYsNL0sAE
{
    /// <summary>
    /// Evaluates the formula functions that the evaluators hand on by number.
    /// </summary>
    internal static class FunctionDispatcher
    {
        // Which function each evaluator hands on here rests on a hidden name (its table position
        // is keyed by one): both give the value of a function that cannot be evaluated, the name
        // error that the evaluators give for an unknown name.
        internal static object Evaluate(FormulaEvaluation.FormulaEvaluator evaluator, FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            return ErrorValues2.ErrorValue.Name;
        }

        internal static object hkkNedql1(FormulaEvaluation2.FormulaEvaluator evaluator, FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            return ErrorValues2.ErrorValue.Name;
        }
    }
}
