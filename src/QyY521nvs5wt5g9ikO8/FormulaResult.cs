using ArrayFormulas;

namespace QyY521nvs5wt5g9ikO8
{
    /// <summary>
    /// The text, compiled bytes and array formula of a cell's formula.
    /// </summary>
    internal class FormulaResult
    {
        internal FormulaResult(string formula, byte[] data, ArrayFormula arrayFormula)
        {
        }
    }
}
