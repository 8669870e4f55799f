using System.Collections;

namespace SheetPartFormats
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

        internal void SetColumnDefinition(int column, ColumnLayouts.ColumnDefinition definition)
        {
            columns[column] = definition;
        }

        internal void SetRowDefinition(int row, RowLayouts.RowDefinition definition)
        {
            rows[row] = definition;
        }

        /// <summary>
        /// The definition of the column; a column without one has the default style.
        /// </summary>
        internal ColumnLayouts.ColumnDefinition GetColumnDefinition(int column)
        {
            ColumnLayouts.ColumnDefinition definition = (ColumnLayouts.ColumnDefinition)columns[column];
            return definition ?? new ColumnLayouts.ColumnDefinition(15);
        }

        /// <summary>
        /// The definition of the row, or null.
        /// </summary>
        internal RowLayouts.RowDefinition GetRowDefinition(int row)
        {
            return (RowLayouts.RowDefinition)rows[row];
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
