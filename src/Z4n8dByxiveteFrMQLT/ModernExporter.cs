using Aspose.Cells;

namespace Z4n8dByxiveteFrMQLT
{
    /// <summary>
    /// Writes formula text from the extended token layout (the workbooks whose method_24 is true),
    /// as CellTextResolver's native resolver does: Export.SheetExporter's modern half.
    /// </summary>
    internal class ModernExporter
    {
        private F4C9e1y7YYM4SQu93vc.NativeTextResolver resolver;

        private bool saving;

        internal ModernExporter(WorksheetCollection sheets)
        {
            this.resolver = new F4C9e1y7YYM4SQu93vc.NativeTextResolver(sheets);
        }

        /// <summary>
        /// Marks the start of a save (texts resolved from now on are written to the file).
        /// </summary>
        internal void J4FNNUPQ3()
        {
            this.saving = true;
        }

        /// <summary>
        /// Marks the end of the save.
        /// </summary>
        internal void LCDZOkd0D()
        {
            this.saving = false;
        }

        /// <summary>
        /// The formula text (without '=') of the cell's formula, or null when it has none.
        /// </summary>
        internal string Yy9PYmQ49(Cell cell)
        {
            return this.resolver.LCDZOkd0D(-1, -1, cell.method_41(), cell.Row, cell.Column, false);
        }

        /// <summary>
        /// The text of the tokens at offset (length bytes, -1 to the end) of data, relative
        /// references taken from row and column.
        /// </summary>
        internal string vhRhAF8Q9(int offset, int length, byte[] data, int row, int column, bool offsetForm)
        {
            return this.resolver.LCDZOkd0D(offset, length, data, row, column, offsetForm);
        }

        /// <summary>
        /// Appends the text of a parsed formula node.
        /// </summary>
        internal void EbH9tV6oj(System.Text.StringBuilder builder, FormulaTokens3.FormulaNode node, int row, int column, bool offsetForm)
        {
            this.resolver.AppendNode(builder, node, row, column, offsetForm);
        }
    }
}
