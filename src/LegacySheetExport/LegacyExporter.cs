using Aspose.Cells;

namespace LegacySheetExport
{
    /// <summary>
    /// Exports the sheets in the older format.
    /// </summary>
    /// <remarks>
    /// Formula bytes of the legacy layout are turned into text by the fallback resolver.
    /// </remarks>
    internal class LegacyExporter
    {
        private FallbackTextResolution.FallbackTextResolver resolver;

        // A formula tree reads the same in either layout, so trees go to the native resolver.
        private NativeTextResolution.NativeTextResolver nodeResolver;

        /// <summary>
        /// Whether a save is under way (between RjTNJ67H4 and exe).
        /// </summary>
        private bool saving;

        internal LegacyExporter(WorksheetCollection sheets)
        {
            this.resolver = new FallbackTextResolution.FallbackTextResolver(sheets);
            this.nodeResolver = new NativeTextResolution.NativeTextResolver(sheets);
        }

        /// <summary>
        /// Marks the start of a save.
        /// </summary>
        internal void RjTNJ67H4()
        {
            this.saving = true;
        }

        /// <summary>
        /// Marks the end of a save.
        /// </summary>
        internal void exe()
        {
            this.saving = false;
        }

        /// <summary>
        /// The formula text of the cell: the text it keeps when it holds no formula bytes.
        /// </summary>
        internal string HHJk4T5HY(Cell cell)
        {
            byte[] data = cell.GetFormulaData();
            if (data == null)
            {
                CellFormulaData.FormulaResult result = cell.GetFormulaResult();
                return result == null ? null : result.WqAouagAc;
            }
            return this.resolver.ewt(-1, -1, data, cell.Row, cell.Column, false);
        }

        /// <summary>
        /// The text of the formula tokens at offset (length bytes, -1: to the end; offset -1: the
        /// data begins with its token length), relative to the cell at row and column.
        /// </summary>
        internal string a5GSiQIxO(int offset, int length, byte[] data, int row, int column, bool offsetForm)
        {
            return this.resolver.ewt(offset, length, data, row, column, offsetForm);
        }

        /// <summary>
        /// Appends the text of a formula tree, relative to the cell at row and column.
        /// </summary>
        internal void g9bKuX5Ne(System.Text.StringBuilder builder, FormulaTokens3.FormulaNode node, int row, int column, bool offsetForm)
        {
            this.nodeResolver.AppendNode(builder, node, row, column, offsetForm);
        }
    }
}
