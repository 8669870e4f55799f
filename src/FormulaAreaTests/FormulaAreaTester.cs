using System;
using Aspose.Cells;

namespace FormulaAreaTests
{
    /// <summary>
    /// Tests whether a cell lies in an area of a formula.
    /// </summary>
    internal static class FormulaAreaTester
    {
        /// <summary>
        /// True when the formula, standing in the cell (row, column), refers to a cell of area
        /// other than that cell itself, so that the cells of a shared formula that lean on each
        /// other are to be calculated from the far end. The tokens are those of the second
        /// evaluator (a row takes two bytes, a column one byte and a flag byte); with begin -1
        /// the formula is read from its length. References to other sheets are not counted.
        /// </summary>
        internal static bool o6QFEKcxp(byte[] formula, int begin, int end, int row, int column, CellArea area)
        {
            if (formula == null)
            {
                return false;
            }
            if (begin == -1)
            {
                begin = 2;
                end = 2 + BitConverter.ToUInt16(formula, 0);
            }
            int position = begin;
            while (position < end && position < formula.Length)
            {
                byte code = formula[position];
                int size;
                switch (code)
                {
                    case 0x01:
                    case 0x02:
                        size = 5;
                        break;
                    case 0x17:
                        size = 3 + ((formula[position + 2] & 1) != 0 ? 2 * formula[position + 1] : formula[position + 1]);
                        break;
                    case 0x18:
                        size = formula[position + 1] == 0x19 ? 14 : (formula[position + 1] == 0x1d || formula[position + 1] == 0x07 ? 6 : 1);
                        break;
                    case 0x19:
                        size = formula[position + 1] == 0x04 ? 4 + 2 * (BitConverter.ToUInt16(formula, position + 2) + 1) : 4;
                        break;
                    case 0x1c:
                    case 0x1d:
                        size = 2;
                        break;
                    case 0x1e:
                        size = 3;
                        break;
                    case 0x1f:
                        size = 9;
                        break;
                    default:
                        if (code >= 0x03 && code <= 0x16)
                        {
                            size = 1;
                            break;
                        }
                        switch (code & 0x1f)
                        {
                            case 0x00:
                                size = 8;
                                break;
                            case 0x01:
                            case 0x09:
                                size = 3;
                                break;
                            case 0x02:
                                size = 4;
                                break;
                            case 0x03:
                            case 0x0a:
                            case 0x0c:
                                size = 5;
                                break;
                            case 0x04:
                                size = 5;
                                if (Meets(area, row, column, BitConverter.ToUInt16(formula, position + 1), formula[position + 3], BitConverter.ToUInt16(formula, position + 1), formula[position + 3]))
                                {
                                    return true;
                                }
                                break;
                            case 0x05:
                                size = 9;
                                if (Meets(area, row, column, BitConverter.ToUInt16(formula, position + 1), formula[position + 5], BitConverter.ToUInt16(formula, position + 3), formula[position + 7]))
                                {
                                    return true;
                                }
                                break;
                            case 0x06:
                            case 0x07:
                            case 0x08:
                            case 0x19:
                            case 0x1a:
                            case 0x1c:
                                size = 7;
                                break;
                            case 0x0b:
                            case 0x1b:
                            case 0x1d:
                                size = 0x0b == (code & 0x1f) ? 9 : 11;
                                break;
                            case 0x0d:
                                {
                                    size = 9;
                                    int firstRow = RangeOffsets.RangeOffsetHelper.GetRow(formula, position + 1, row, formula[position + 6]);
                                    int lastRow = RangeOffsets.RangeOffsetHelper.GetRow(formula, position + 3, row, formula[position + 8]);
                                    int firstColumn = RangeOffsets.RangeOffsetHelper.GetColumn(formula, position + 5, column, formula[position + 6]);
                                    int lastColumn = RangeOffsets.RangeOffsetHelper.GetColumn(formula, position + 7, column, formula[position + 8]);
                                    if (Meets(area, row, column, firstRow, firstColumn, lastRow, lastColumn))
                                    {
                                        return true;
                                    }
                                    break;
                                }
                            default:
                                return false;
                        }
                        if ((code & 0x1f) == 0x0c)
                        {
                            int referredRow = RangeOffsets.RangeOffsetHelper.GetRow(formula, position + 1, row, formula[position + 4]);
                            int referredColumn = RangeOffsets.RangeOffsetHelper.GetColumn(formula, position + 3, column, formula[position + 4]);
                            if (Meets(area, row, column, referredRow, referredColumn, referredRow, referredColumn))
                            {
                                return true;
                            }
                        }
                        break;
                }
                position += size;
            }
            return false;
        }

        /// <summary>
        /// Whether the cells from (firstRow, firstColumn) to (lastRow, lastColumn) share a cell
        /// with area other than the cell (row, column).
        /// </summary>
        private static bool Meets(CellArea area, int row, int column, int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            int top = Math.Max(Math.Min(firstRow, lastRow), area.StartRow);
            int bottom = Math.Min(Math.Max(firstRow, lastRow), area.EndRow);
            int left = Math.Max(Math.Min(firstColumn, lastColumn), area.StartColumn);
            int right = Math.Min(Math.Max(firstColumn, lastColumn), area.EndColumn);
            if (top > bottom || left > right)
            {
                return false;
            }
            return !(top == bottom && left == right && top == row && left == column);
        }
    }
}
