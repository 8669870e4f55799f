namespace RangeOffsets
{
    /// <summary>
    /// Computes the rows and columns of offset ranges.
    /// </summary>
    /// <remarks>
    /// In the offset tokens that the second evaluator reads, a row is two bytes and a column one
    /// byte followed by a flag byte: 0x80 marks the row relative, 0x40 the column. A relative row
    /// or column holds a signed distance from the formula's own cell.
    /// </remarks>
    internal static class RangeOffsetHelper
    {
        /// <summary>
        /// The row at offset: as stored, or baseRow moved by the stored distance when flags mark
        /// it relative.
        /// </summary>
        internal static int GetRow(byte[] data, int offset, int baseRow, byte flags)
        {
            int value = data[offset] | (data[offset + 1] << 8);
            if ((flags & 0x80) != 0)
            {
                return (baseRow + (short)value) & 0xFFFF;
            }
            return value;
        }

        /// <summary>
        /// The column at offset: as stored, or baseColumn moved by the stored distance when flags
        /// mark it relative.
        /// </summary>
        internal static int GetColumn(byte[] data, int offset, int baseColumn, byte flags)
        {
            int value = data[offset];
            if ((flags & 0x40) != 0)
            {
                return (baseColumn + (sbyte)value) & 0xFF;
            }
            return value;
        }
    }
}
