using System;
using Aspose.Cells;

namespace CellAreaSupport
{
    /// <summary>
    /// Works out cell areas from references.
    /// </summary>
    internal static class Calculator
    {
        /// <summary>
        /// The area that the first reference token of a stored formula names (a control's linked
        /// cell or input range, in the file's token layout): a cell, an area, or either on a named
        /// sheet. Relative tokens (RefN, AreaN) are taken from the base row and column. isValid is
        /// false where the formula holds no reference, or names a sheet the book does not have.
        /// </summary>
        internal static CellArea fMr1vuabN(WorksheetCollection worksheets, byte[] data, int offset, int row, int column, out bool isValid)
        {
            CellArea area = new CellArea();
            isValid = false;
            if (data == null || offset >= data.Length)
            {
                return area;
            }
            int token = data[offset];
            // The token's class (reference, value, array) lies in bits 5 and 6; the kind below.
            int kind = token < 0x20 ? token : (token & 0x1F) | 0x20;
            int pos = offset + 1;
            switch (kind)
            {
                case 0x3A: // 3-D reference: sheet, row, column
                case 0x3B: // 3-D area: sheet, rows, columns
                    if (data.Length < pos + 2)
                    {
                        return area;
                    }
                    int ixti = BitConverter.ToUInt16(data, pos);
                    if (worksheets != null && worksheets.GetExternSheetTable().GetSheetIndex(ixti) < 0)
                    {
                        return area;
                    }
                    pos += 2;
                    return kind == 0x3A ? ReadCell(data, pos, 0, 0, false, out isValid) : ReadArea(data, pos, 0, 0, false, out isValid);
                case 0x24: // reference
                case 0x2C: // reference relative to the base cell
                    return ReadCell(data, pos, row, column, kind == 0x2C, out isValid);
                case 0x25: // area
                case 0x2D: // area relative to the base cell
                    return ReadArea(data, pos, row, column, kind == 0x2D, out isValid);
            }
            return area;
        }

        /// <summary>
        /// The area a linked cell's formula names, in the given book.
        /// </summary>
        internal static CellArea GetCellArea(Workbook workbook, byte[] data, int offset, int row, int column, out bool isValid)
        {
            return fMr1vuabN(workbook == null ? null : workbook.Worksheets, data, offset, row, column, out isValid);
        }

        private static CellArea ReadCell(byte[] data, int pos, int baseRow, int baseColumn, bool relative, out bool isValid)
        {
            CellArea area = new CellArea();
            isValid = data.Length >= pos + 4;
            if (isValid)
            {
                area.StartRow = area.EndRow = ReadRow(data, pos, pos + 2, baseRow, relative);
                area.StartColumn = area.EndColumn = ReadColumn(data, pos + 2, baseColumn, relative);
            }
            return area;
        }

        private static CellArea ReadArea(byte[] data, int pos, int baseRow, int baseColumn, bool relative, out bool isValid)
        {
            CellArea area = new CellArea();
            isValid = data.Length >= pos + 8;
            if (isValid)
            {
                area.StartRow = ReadRow(data, pos, pos + 4, baseRow, relative);
                area.EndRow = ReadRow(data, pos + 2, pos + 6, baseRow, relative);
                area.StartColumn = ReadColumn(data, pos + 4, baseColumn, relative);
                area.EndColumn = ReadColumn(data, pos + 6, baseColumn, relative);
            }
            return area;
        }

        // A row; its relative flag (bit 15) lies in the column field that goes with it.
        private static int ReadRow(byte[] data, int pos, int columnPos, int baseRow, bool relative)
        {
            int row = BitConverter.ToUInt16(data, pos);
            if (relative && (BitConverter.ToUInt16(data, columnPos) & 0x8000) != 0)
            {
                row = (short)row + baseRow;
            }
            return row;
        }

        // A column in the low 14 bits; bit 14 marks it relative.
        private static int ReadColumn(byte[] data, int pos, int baseColumn, bool relative)
        {
            int field = BitConverter.ToUInt16(data, pos);
            int column = field & 0x3FFF;
            if (relative && (field & 0x4000) != 0)
            {
                column = (sbyte)(column & 0xFF) + baseColumn;
            }
            return column;
        }
    }
}
