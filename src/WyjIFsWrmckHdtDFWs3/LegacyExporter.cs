using Aspose.Cells;

namespace WyjIFsWrmckHdtDFWs3
{
    /// <summary>
    /// Writes formula text from the binary-format token layout (the workbooks whose method_24 is
    /// false), as CellTextResolver's fallback resolver does: Export.SheetExporter's legacy half.
    /// </summary>
    internal class LegacyExporter
    {
        private TowIBsW2KpKSVIILmHG.FallbackTextResolver resolver;

        private F4C9e1y7YYM4SQu93vc.NativeTextResolver nodeWriter;

        private bool saving;

        internal LegacyExporter(WorksheetCollection sheets)
        {
            this.resolver = new TowIBsW2KpKSVIILmHG.FallbackTextResolver(sheets);
            this.nodeWriter = new F4C9e1y7YYM4SQu93vc.NativeTextResolver(sheets);
        }

        /// <summary>
        /// Marks the start of a save.
        /// </summary>
        internal void RjTNJ67H4()
        {
            this.saving = true;
        }

        /// <summary>
        /// Marks the end of the save.
        /// </summary>
        internal void exe()
        {
            this.saving = false;
        }

        /// <summary>
        /// The formula text (without '=') of the cell's formula, or null when it has none.
        /// </summary>
        internal string HHJk4T5HY(Cell cell)
        {
            byte[] data = cell.method_41();
            return data == null ? null : this.resolver.ewt(-1, -1, data, cell.Row, cell.Column, false);
        }

        internal string a5GSiQIxO(int offset, int length, byte[] data, int row, int column, bool offsetForm)
        {
            return this.resolver.ewt(offset, length, data, row, column, offsetForm);
        }

        /// <summary>
        /// Appends the text of a parsed formula node (a parsed tree reads the same in both layouts).
        /// </summary>
        internal void g9bKuX5Ne(System.Text.StringBuilder builder, FormulaTokens3.FormulaNode node, int row, int column, bool offsetForm)
        {
            this.nodeWriter.AppendNode(builder, node, row, column, offsetForm);
        }
    }
}
