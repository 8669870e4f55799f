using System.Collections;

namespace NPpo36NZX5PbNx8uQWib
{
    /// <summary>
    /// The format of one sheet read from a sheet part: its worksheet, default column width and
    /// row and column definitions.
    /// </summary>
    internal class CellFormat
    {
        private Aspose.Cells.Worksheet worksheet;

        // The width of a column without a definition, and the definitions of the columns and
        // rows that have one, by their index.
        private double defaultColumnWidth;

        private Hashtable columns = new Hashtable();

        private Hashtable rows = new Hashtable();

        internal CellFormat(Aspose.Cells.Worksheet worksheet, double defaultColumnWidth)
        {
            this.worksheet = worksheet;
            this.defaultColumnWidth = defaultColumnWidth;
        }

        internal Aspose.Cells.Worksheet Worksheet => worksheet;

        internal double DefaultColumnWidth => defaultColumnWidth;

        internal void SetColumnDefinition(int column, Layout4.ColumnDefinition definition)
        {
            columns[column] = definition;
        }

        internal void SetRowDefinition(int row, Layout2.RowDefinition definition)
        {
            rows[row] = definition;
        }

        /// <summary>
        /// The definition of the column; a column without one has the default style.
        /// </summary>
        internal Layout4.ColumnDefinition GetColumnDefinition(int column)
        {
            Layout4.ColumnDefinition definition = (Layout4.ColumnDefinition)columns[column];
            return definition ?? new Layout4.ColumnDefinition(15);
        }

        /// <summary>
        /// The definition of the row, or null.
        /// </summary>
        internal Layout2.RowDefinition GetRowDefinition(int row)
        {
            return (Layout2.RowDefinition)rows[row];
        }

        /// <summary>
        /// The style that the cells of the column take by default.
        /// </summary>
        internal int GetColumnStyleIndex(int column)
        {
            return GetColumnDefinition(column).StyleIndex;
        }

        internal int GetCellStyleIndex(int column)
        {
            return GetColumnStyleIndex(column);
        }
    }
}
