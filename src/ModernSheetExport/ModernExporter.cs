using Aspose.Cells;

namespace ModernSheetExport
{
    /// <summary>
    /// Exports the sheets in the newer format.
    /// </summary>
    /// <remarks>
    /// Formula bytes of the extended layout are turned into text by the native resolver.
    /// </remarks>
    internal class ModernExporter
    {
        private NativeTextResolution.NativeTextResolver resolver;

        /// <summary>
        /// Whether a save is under way (between J4FNNUPQ3 and LCDZOkd0D).
        /// </summary>
        private bool saving;

        internal ModernExporter(WorksheetCollection sheets)
        {
            this.resolver = new NativeTextResolution.NativeTextResolver(sheets);
        }

        /// <summary>
        /// Marks the start of a save.
        /// </summary>
        internal void J4FNNUPQ3()
        {
            this.saving = true;
        }

        /// <summary>
        /// Marks the end of a save.
        /// </summary>
        internal void LCDZOkd0D()
        {
            this.saving = false;
        }

        /// <summary>
        /// The formula text of the cell: the text it keeps when it holds no formula bytes.
        /// </summary>
        internal string Yy9PYmQ49(Cell cell)
        {
            byte[] data = cell.GetFormulaData();
            if (data == null)
            {
                CellFormulaData.FormulaResult result = cell.GetFormulaResult();
                return result == null ? null : result.WqAouagAc;
            }
            return this.resolver.LCDZOkd0D(-1, -1, data, cell.Row, cell.Column, false);
        }

        /// <summary>
        /// The text of the formula tokens at offset (length bytes, -1: to the end; offset -1: the
        /// data begins with its token length), relative to the cell at row and column.
        /// </summary>
        internal string vhRhAF8Q9(int offset, int length, byte[] data, int row, int column, bool offsetForm)
        {
            return this.resolver.LCDZOkd0D(offset, length, data, row, column, offsetForm);
        }

        /// <summary>
        /// Appends the text of a formula tree, relative to the cell at row and column.
        /// </summary>
        internal void EbH9tV6oj(System.Text.StringBuilder builder, FormulaTokens3.FormulaNode node, int row, int column, bool offsetForm)
        {
            this.resolver.AppendNode(builder, node, row, column, offsetForm);
        }
    }
}
