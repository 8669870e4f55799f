namespace Aspose.Cells
{
    /// <summary>
    /// A horizontal page break.
    /// </summary>
    public class HorizontalPageBreak
    {
        private int row;

        private int startColumn;

        private int endColumn;

        /// <summary>
        /// A break above the row, across the columns from startColumn to endColumn.
        /// </summary>
        internal HorizontalPageBreak(int row, int startColumn, int endColumn)
        {
            this.row = row;
            this.startColumn = startColumn;
            this.endColumn = endColumn;
        }

        /// <summary>
        /// The row above which the page breaks.
        /// </summary>
        public int Row
        {
            get { return row; }
        }

        public int StartColumn
        {
            get { return startColumn; }
        }

        public int EndColumn
        {
            get { return endColumn; }
        }
    }
}
