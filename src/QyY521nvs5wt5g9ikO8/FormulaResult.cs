using ArrayFormulas;

namespace QyY521nvs5wt5g9ikO8
{
    /// <summary>
    /// The text, compiled bytes and array formula of a cell's formula.
    /// </summary>
    internal class FormulaResult
    {
        /// <summary>
        /// The formula text as it was set.
        /// </summary>
        internal string Formula;

        /// <summary>
        /// The compiled token bytes, or the header that points at a shared or array formula.
        /// </summary>
        internal byte[] Data;

        /// <summary>
        /// The array or shared formula the cell takes part in, or null.
        /// </summary>
        internal ArrayFormula ArrayFormula;

        internal FormulaResult(string formula, byte[] data, ArrayFormula arrayFormula)
        {
            this.Formula = formula;
            this.Data = data;
            this.ArrayFormula = arrayFormula;
        }

        internal void SetArrayFormula(ArrayFormula arrayFormula)
        {
            this.ArrayFormula = arrayFormula;
        }
    }
}
