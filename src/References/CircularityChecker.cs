namespace References
{
    /// <summary>
    /// Checks references for circularity and implicit intersection.
    /// </summary>
    /// <remarks>
    /// The class bits of a token (0x20 reference, 0x40 value, 0x60 array) say what its place in
    /// the formula takes: a reference token of the value class stands where one value is
    /// expected, so a range there collapses to the cell that meets the formula's row or column.
    /// </remarks>
    internal static class CircularityChecker
    {
        private const int ClassMask = 0x60;

        private const int ValueClass = 0x40;

        private const int ArrayClass = 0x60;

        /// <summary>
        /// True when the reference of node stands where a single value is expected. Without
        /// token bytes the answer is no in strict mode and yes otherwise, when the node is a
        /// direct argument of an operator.
        /// </summary>
        internal static bool RjTNJ67H4(FormulaTokens3.FormulaNode node, bool strict)
        {
            byte[] data = node.method_9();
            if (data == null || data.Length == 0)
            {
                if (strict)
                {
                    return false;
                }
                FormulaTokens3.FormulaNode parent = node.GetParent();
                return parent != null && parent.GetState() == FormulaNodeKinds.TokenKind.Operator;
            }
            return (data[0] & ClassMask) == ValueClass;
        }

        internal static bool RequiresSingleValue(FormulaTokens3.FormulaNode node, bool strict)
        {
            return RjTNJ67H4(node, strict);
        }

        /// <summary>
        /// True when node, or a function that encloses it, is of the array class, so its
        /// arguments are taken item by item.
        /// </summary>
        internal static bool VHtuSwddH(FormulaTokens3.FormulaNode node)
        {
            for (FormulaTokens3.FormulaNode current = node; current != null; current = current.GetParent())
            {
                byte[] data = current.method_9();
                if (data != null && data.Length > 0 && data[0] >= 0x20 && (data[0] & ClassMask) == ArrayClass)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The cell where a range meets the formula's cell by implicit intersection: the cell on
        /// the formula's row in a one-column range, on its column in a one-row range, the only
        /// cell of a one-cell range; null when there is none.
        /// </summary>
        internal static int[] eys(Aspose.Cells.Cell cell, int startRow, int startColumn, int endRow, int endColumn)
        {
            if (startRow == endRow && startColumn == endColumn)
            {
                return new int[] { startRow, startColumn };
            }
            if (cell == null)
            {
                return null;
            }
            if (startColumn == endColumn)
            {
                if (cell.Row >= startRow && cell.Row <= endRow)
                {
                    return new int[] { cell.Row, startColumn };
                }
                return null;
            }
            if (startRow == endRow)
            {
                if (cell.Column >= startColumn && cell.Column <= endColumn)
                {
                    return new int[] { startRow, cell.Column };
                }
                return null;
            }
            return null;
        }
    }
}
