using Aspose.Cells;

namespace ArrayFormulas
{
    /// <summary>
    /// The array formula of a range of cells.
    /// </summary>
    /// <remarks>
    /// The cell at the top left of the area holds it. isArray false marks a shared formula: the
    /// same tokens, relative to the top-left cell, used by every formula cell of the area.
    /// </remarks>
    internal class ArrayFormula
    {
        private CellArea area;

        private bool isArray;

        private byte[] data;

        /// <summary>
        /// Calculation state of a shared area: 0 until its cells are calculated in one pass.
        /// </summary>
        private int chainState;

        internal ArrayFormula(CellArea area, bool isArray, byte[] data)
        {
            this.area = area;
            this.isArray = isArray;
            this.data = data;
        }

        internal CellArea GetRange()
        {
            return this.area;
        }

        internal CellArea GetArea()
        {
            return this.area;
        }

        internal void SetArea(CellArea area)
        {
            this.area = area;
        }

        /// <summary>
        /// True for an array formula, false for a shared formula.
        /// </summary>
        internal bool IsArray()
        {
            return this.isArray;
        }

        internal int GetChainState()
        {
            return this.chainState;
        }

        internal void SetChainState(int state)
        {
            this.chainState = state;
        }

        /// <summary>
        /// The encoded tokens of the formula.
        /// </summary>
        internal byte[] GetTokens()
        {
            return this.data;
        }

        internal byte[] GetFormulaData()
        {
            return this.data;
        }

        internal byte[] GetData()
        {
            return this.data;
        }
    }
}
