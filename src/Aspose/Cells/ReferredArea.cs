namespace Aspose.Cells
{
    /// <summary>
    /// An area of cells that a formula refers to, in this workbook or an external one.
    /// </summary>
    public class ReferredArea
    {
        private bool isExternal;
        private string externalPath;
        private string sheetName;
        private bool isArea;
        private int startRow;
        private int startColumn;
        private int endRow;
        private int endColumn;

        internal ReferredArea(bool isExternal, string externalPath, string sheetName, int row, int column)
            : this(isExternal, externalPath, sheetName, row, column, row, column)
        {
            this.isArea = false;
        }

        internal ReferredArea(bool isExternal, string externalPath, string sheetName, int startRow, int startColumn, int endRow, int endColumn)
        {
            this.isExternal = isExternal;
            this.externalPath = externalPath;
            this.sheetName = sheetName;
            this.isArea = true;
            this.startRow = startRow;
            this.startColumn = startColumn;
            this.endRow = endRow;
            this.endColumn = endColumn;
        }

        public bool IsExternalLink => isExternal;

        public string ExternalFileName => externalPath;

        public string SheetName => sheetName;

        public bool IsArea => isArea;

        public int StartRow => startRow;

        public int StartColumn => startColumn;

        public int EndRow => endRow;

        public int EndColumn => endColumn;

        /// <summary>
        /// Whether the other refers to the same cells of the same sheet of the same workbook.
        /// </summary>
        internal bool RjTNJ67H4(ReferredArea other)
        {
            return other != null && isExternal == other.isExternal && externalPath == other.externalPath
                && sheetName == other.sheetName && isArea == other.isArea && startRow == other.startRow
                && startColumn == other.startColumn && endRow == other.endRow && endColumn == other.endColumn;
        }
    }
}
