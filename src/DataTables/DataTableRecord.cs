namespace DataTables
{
    /// <summary>
    /// A conditional format record of a binary sheet.
    /// </summary>
    internal class DataTableRecord
    {
        // The cells of the data table, and the row and column of its row input cell (RowInputRow,
        // RowInputColumn) and of its column input cell (ColumnInputRow, ColumnInputColumn).
        internal Aspose.Cells.CellArea Range;

        internal int RowInputRow;

        internal int RowInputColumn;

        internal int ColumnInputRow;

        internal int ColumnInputColumn;

        // The table's options: always calculate (1), calculate on load (2), the input cell is a
        // row input (4), the table has two inputs (8).
        private byte flags;

        internal DataTableRecord()
        {
        }

        internal byte GetOptions()
        {
            return flags;
        }

        internal void SetOptions(byte value)
        {
            flags = value;
        }

        /// <summary>
        /// True for a table with both a row and a column input cell.
        /// </summary>
        internal bool HasTwoInputs()
        {
            return (flags & 8) != 0;
        }

        /// <summary>
        /// True for a table of one input that is a column input cell.
        /// </summary>
        internal bool HasColumnInputOnly()
        {
            return (flags & 8) == 0 && (flags & 4) == 0;
        }
    }
}
