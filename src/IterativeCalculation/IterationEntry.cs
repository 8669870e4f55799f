namespace IterativeCalculation
{
    /// <summary>
    /// A cell that an iterative calculation visits.
    /// </summary>
    internal class IterationEntry
    {
        /// <summary>
        /// The cell's parsed formula.
        /// </summary>
        internal FormulaTokens3.FormulaNode J4FNNUPQ3;

        /// <summary>
        /// The cell.
        /// </summary>
        internal Aspose.Cells.Cell vhRhAF8Q9;

        /// <summary>
        /// The value of the last pass, compared with the next pass to detect convergence.
        /// </summary>
        internal object RY1umYL8W;

        /// <summary>
        /// The order in which the entry was registered.
        /// </summary>
        internal int EbH9tV6oj;

        /// <summary>
        /// The entry's state; 1 when it is registered.
        /// </summary>
        internal byte LCDZOkd0D;

        /// <summary>
        /// True once the cell's value has converged.
        /// </summary>
        internal bool Yy9PYmQ49;
    }
}
