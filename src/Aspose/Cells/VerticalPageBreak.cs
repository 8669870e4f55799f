namespace Aspose.Cells
{
    /// <summary>
    /// A vertical page break.
    /// </summary>
    public class VerticalPageBreak
    {
        private int startRow;

        private int endRow;

        private int column;

        /// <summary>
        /// A break left of the column, down the rows from startRow to endRow.
        /// </summary>
        internal VerticalPageBreak(int startRow, int endRow, int column)
        {
            this.startRow = startRow;
            this.endRow = endRow;
            this.column = column;
        }

        /// <summary>
        /// The column left of which the page breaks.
        /// </summary>
        public int Column
        {
            get { return column; }
        }

        public int StartRow
        {
            get { return startRow; }
        }

        public int EndRow
        {
            get { return endRow; }
        }
    }
}
