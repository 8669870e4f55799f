using Aspose.Cells;

namespace SwitchFunction
{
    /// <summary>
    /// Evaluates the switch function of formulas.
    /// </summary>
    /// <remarks>
    /// The second evaluator's entries to the conditional aggregates: kind 0 sums, 1 averages
    /// and 2 counts the positions whose criteria ranges meet their criteria (see
    /// ConditionalFunctions).
    /// </remarks>
    internal static class SwitchEvaluator
    {
        internal static object a5GSiQIxO(FormulaTokens3.FormulaNode node, LegacyFormulaEvaluation.FormulaEvaluator evaluator, WorksheetCollection worksheets, Cell cell, object valueRange, object[] ranges, string[] operators, object[] operands, int kind)
        {
            return ConditionalAggregates.ConditionalFunctions.Aggregate(evaluator.GetCellValue, worksheets, valueRange, ranges, operators, operands, kind, false);
        }

        /// <summary>
        /// One aggregate for each criterion of an array of criteria.
        /// </summary>
        internal static object I9w8lyaWr(LegacyFormulaEvaluation.FormulaEvaluator evaluator, WorksheetCollection worksheets, Cell cell, object valueRange, object[] ranges, string[][] operators, object[][] operands, int kind)
        {
            return ConditionalAggregates.ConditionalFunctions.AggregateEach(evaluator.GetCellValue, worksheets, valueRange, ranges, operators, operands, kind);
        }
    }
}
