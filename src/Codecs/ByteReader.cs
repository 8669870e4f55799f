using System;

namespace Codecs
{
    /// <summary>
    /// Reads and writes the rows, columns and numbers packed in formula token bytes.
    /// </summary>
    /// <remarks>
    /// A row takes four bytes and a column two. The high byte of a column also carries the flags
    /// of the reference: 0x80 when the row is relative and 0x40 when the column is. In the
    /// offset form of a token (shared formulas), a relative row or column holds its distance
    /// from a base cell instead of its index.
    /// </remarks>
    internal static class ByteReader
    {
        private const int RowMask = 0xFFFFF;

        private const int ColumnMask = 0x3FFF;

        /// <summary>
        /// The column at offset, without its flag bits.
        /// </summary>
        internal static int ReadColumn(byte[] data, int offset)
        {
            return BitConverter.ToUInt16(data, offset) & ColumnMask;
        }

        internal static int wHdZDarrJ(byte[] data, int offset)
        {
            return ReadColumn(data, offset);
        }

        internal static int ReadUInt16(byte[] data, int offset)
        {
            return ReadColumn(data, offset);
        }

        /// <summary>
        /// The row at offset; when flags mark the row relative, the stored value is a distance
        /// from baseRow and the row wraps around the sheet's row count.
        /// </summary>
        internal static int ReadRelativeRow(byte[] data, int offset, int baseRow, byte flags)
        {
            int row = BitConverter.ToInt32(data, offset);
            if ((flags & 0x80) != 0)
            {
                row = (baseRow + row) & RowMask;
            }
            return row;
        }

        internal static int eig(byte[] data, int offset, int baseRow, byte flags)
        {
            return ReadRelativeRow(data, offset, baseRow, flags);
        }

        /// <summary>
        /// The column at offset; when flags mark the column relative, the stored value is a
        /// distance from baseColumn and the column wraps around the sheet's column count.
        /// </summary>
        internal static int ReadRelativeColumn(byte[] data, int offset, int baseColumn, byte flags)
        {
            int column = ReadColumn(data, offset);
            if ((flags & 0x40) != 0)
            {
                column = (baseColumn + column) & ColumnMask;
            }
            return column;
        }

        internal static int iwBLUhE3S(byte[] data, int offset, int baseColumn, byte flags)
        {
            return ReadRelativeColumn(data, offset, baseColumn, flags);
        }

        /// <summary>
        /// Writes a row; in the offset form (offsetForm true) a relative row is written as its
        /// distance from baseRow.
        /// </summary>
        internal static void WriteRow(byte[] data, int offset, int row, int baseRow, bool absolute, bool offsetForm)
        {
            if (offsetForm && !absolute)
            {
                row = (row - baseRow) & RowMask;
            }
            Array.Copy(BitConverter.GetBytes(row), 0, data, offset, 4);
        }

        internal static void Fi973KKdM(byte[] data, int offset, int row, int baseRow, bool absolute, bool offsetForm)
        {
            WriteRow(data, offset, row, baseRow, absolute, offsetForm);
        }

        /// <summary>
        /// Writes a column and keeps the flag bits already in its high byte; in the offset form
        /// a relative column is written as its distance from baseColumn.
        /// </summary>
        internal static void WriteColumn(byte[] data, int offset, int column, int baseColumn, bool absolute, bool offsetForm)
        {
            if (offsetForm && !absolute)
            {
                column -= baseColumn;
            }
            int value = (column & ColumnMask) | (BitConverter.ToUInt16(data, offset) & ~ColumnMask);
            data[offset] = (byte)value;
            data[offset + 1] = (byte)(value >> 8);
        }

        internal static void HunBwjrnI(byte[] data, int offset, int column, int baseColumn, bool absolute, bool offsetForm)
        {
            WriteColumn(data, offset, column, baseColumn, absolute, offsetForm);
        }

        internal static void HI99OwnSa(byte[] data, int offset, int column, int baseColumn, bool absolute, bool offsetForm)
        {
            WriteColumn(data, offset, column, baseColumn, absolute, offsetForm);
        }
    }
}
