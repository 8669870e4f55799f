namespace ConditionalFormats
{
    /// <summary>
    /// A conditional format record of a binary sheet.
    /// </summary>
    internal class ConditionalFormatRecord
    {
        // The cells of the data table, and the row and column of its row input cell (cct,
        // Kt9uFefHx) and of its column input cell (p4VVhnjv7, ccu).
        internal Aspose.Cells.CellArea mICNcajAJ;

        internal int cct;

        internal int Kt9uFefHx;

        internal int p4VVhnjv7;

        internal int ccu;

        // The table's options: always calculate (1), calculate on load (2), the input cell is a
        // row input (4), the table has two inputs (8).
        private byte flags;

        internal ConditionalFormatRecord()
        {
        }

        internal byte method_0()
        {
            return flags;
        }

        internal void method_1(byte value)
        {
            flags = value;
        }

        /// <summary>
        /// True for a table with both a row and a column input cell.
        /// </summary>
        internal bool method_7()
        {
            return (flags & 8) != 0;
        }

        /// <summary>
        /// True for a table of one input that is a column input cell.
        /// </summary>
        internal bool method_11()
        {
            return (flags & 8) == 0 && (flags & 4) == 0;
        }
    }
}
