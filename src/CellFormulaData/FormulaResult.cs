using ArrayFormulas;

namespace CellFormulaData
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

        /// <summary>
        /// Set by the readers once the cell's shared or array formula record has been read into
        /// ArrayFormula, so the cell's tokens stand for that formula.
        /// </summary>
        internal bool IsGroupMember;

        internal void SetArrayFormula(ArrayFormula arrayFormula)
        {
            this.ArrayFormula = arrayFormula;
        }

        internal void method_8(bool isGroupMember)
        {
            this.IsGroupMember = isGroupMember;
        }

        /// <summary>
        /// The formula text (Formula).
        /// </summary>
        internal string WqAouagAc
        {
            get { return this.Formula; }
        }
    }
}
