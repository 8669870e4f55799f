using System;
using System.Collections;
using Aspose.Cells;
using Aspose.Cells.Tables;

namespace ReferenceEncoder
{
    /// <summary>
    /// Encodes and decodes the area tokens of formulas.
    /// </summary>
    /// <remarks>
    /// A table reference token is 14 bytes: 0x18 and 0x19, the extern-sheet index (2 bytes),
    /// two option bytes, the table id (4 bytes) and the first and last columns relative to the
    /// table (2 bytes each). In the first option byte, bits 0-1 say whether all columns, one
    /// column or a span of columns is meant, and bits 2-6 which rows; in the second, bits 2-3
    /// hold the token class and bits 4-5 mark a reference whose table or columns are gone.
    /// </remarks>
    internal static class AreaTokenEncoder
    {
        private const int RowsData = 0x00;
        private const int RowsAll = 0x01;
        private const int RowsHeaders = 0x02;
        private const int RowsDataOnly = 0x04;
        private const int RowsHeadersData = 0x06;
        private const int RowsTotals = 0x08;
        private const int RowsDataTotals = 0x0C;
        private const int RowsThisRow = 0x10;

        /// <summary>
        /// The cells a table reference token stands for: the extern-sheet index, first row,
        /// first column, last row and last column; null when the table or the rows are gone, or
        /// the current row lies outside the table for a this-row reference.
        /// </summary>
        internal static int[] DecodeArea(WorksheetCollection worksheets, byte[] token, int offset, int row, int column)
        {
            int externIndex = BitConverter.ToUInt16(token, offset + 2);
            if ((token[offset + 5] & 0x30) != 0)
            {
                return null;
            }
            int columnKind = token[offset + 4] & 0x03;
            int rowKind = (token[offset + 4] >> 2) & 0x1F;
            int tableId = BitConverter.ToInt32(token, offset + 6);
            int firstColumn = BitConverter.ToUInt16(token, offset + 10);
            int lastColumn = BitConverter.ToUInt16(token, offset + 12);
            int sheetIndex = worksheets.GetExternSheets().GetSheetIndex(externIndex);
            if (sheetIndex < 0 || sheetIndex >= worksheets.Count)
            {
                return null;
            }
            ListObject table = worksheets[sheetIndex].ListObjects.FindById(tableId);
            if (table == null)
            {
                return null;
            }
            int[] rows = RowSpan(table, rowKind, row);
            if (rows == null)
            {
                return null;
            }
            int startColumn = table.StartColumn;
            int endColumn = table.EndColumn;
            if (columnKind != 0)
            {
                startColumn = table.StartColumn + firstColumn;
                endColumn = table.StartColumn + (columnKind == 1 ? firstColumn : lastColumn);
                if (endColumn > table.EndColumn || startColumn > endColumn)
                {
                    return null;
                }
            }
            return new int[] { externIndex, rows[0], startColumn, rows[1], endColumn };
        }

        private static int[] RowSpan(ListObject table, int rowKind, int row)
        {
            int headers = table.GetHeaderRowCount();
            int totals = table.GetTotalsRowCount();
            int dataStart = table.StartRow + headers;
            int dataEnd = table.EndRow - totals;
            switch (rowKind)
            {
                case RowsAll:
                    return new int[] { table.StartRow, table.EndRow };
                case RowsHeaders:
                    return headers == 0 ? null : new int[] { table.StartRow, dataStart - 1 };
                case RowsHeadersData:
                    return new int[] { table.StartRow, dataEnd };
                case RowsTotals:
                    return totals == 0 ? null : new int[] { dataEnd + 1, table.EndRow };
                case RowsDataTotals:
                    return new int[] { dataStart, table.EndRow };
                case RowsThisRow:
                    return row < dataStart || row > dataEnd ? null : new int[] { row, row };
                default:
                    return new int[] { dataStart, dataEnd };
            }
        }

        /// <summary>
        /// Encodes a structured reference written without a table name, such as "[Sales]",
        /// "[@Sales]", "[#Totals]" or "[[#Headers],[Q1]:[Q4]]", against the table of sheetIndex
        /// that holds the formula's cell (row, column). tableFound tells the caller that the
        /// formula now refers to a table. Text that names no table or column throws.
        /// </summary>
        internal static byte[] VHtuSwddH(WorksheetCollection worksheets, int sheetIndex, int row, int column, string text, FormulaTokenClasses.TokenClass tokenClass, out bool tableFound)
        {
            tableFound = false;
            ListObject table = null;
            if (sheetIndex >= 0 && sheetIndex < worksheets.Count)
            {
                ListObjectCollection tables = worksheets[sheetIndex].ListObjects;
                for (int i = 0; i < tables.Count; i++)
                {
                    ListObject candidate = tables[i];
                    if (row >= candidate.StartRow && row <= candidate.EndRow && column >= candidate.StartColumn && column <= candidate.EndColumn)
                    {
                        table = candidate;
                        break;
                    }
                }
            }
            if (table == null)
            {
                throw new CellsException(ExceptionType.Formula, "No table holds the structured reference " + text);
            }
            int rowKind = RowsData;
            int firstColumn = -1;
            int lastColumn = -1;
            string inner = text.Substring(1, text.Length - 2);
            if (inner.StartsWith("@"))
            {
                rowKind = RowsThisRow;
                inner = inner.Substring(1);
            }
            foreach (string item in SplitItems(inner))
            {
                string part = item.Trim();
                if (part.Length == 0)
                {
                    continue;
                }
                int span = part.IndexOf("]:[", StringComparison.Ordinal);
                if (span != -1)
                {
                    firstColumn = FindColumn(table, part.Substring(0, span + 1));
                    lastColumn = FindColumn(table, part.Substring(span + 2));
                    continue;
                }
                string name = Unbracket(part);
                switch (name.ToUpperInvariant())
                {
                    case "#ALL":
                        rowKind |= RowsAll;
                        continue;
                    case "#DATA":
                        rowKind |= RowsDataOnly;
                        continue;
                    case "#HEADERS":
                        rowKind |= RowsHeaders;
                        continue;
                    case "#TOTALS":
                        rowKind |= RowsTotals;
                        continue;
                    case "#THIS ROW":
                        rowKind = RowsThisRow;
                        continue;
                }
                firstColumn = FindColumn(table, part);
                lastColumn = firstColumn;
            }
            if (rowKind == RowsDataOnly)
            {
                rowKind = RowsData;
            }
            int externIndex = worksheets.GetExternSheets().FindOrAddRangeEntry(worksheets.GetSelfLinkIndex(), sheetIndex, sheetIndex);
            if (externIndex == -1)
            {
                externIndex = worksheets.GetExternSheets().AddEntry((ushort)worksheets.GetSelfLinkIndex(), (ushort)sheetIndex, (ushort)sheetIndex);
            }
            byte[] token = new byte[14];
            token[0] = 0x18;
            token[1] = 0x19;
            Array.Copy(BitConverter.GetBytes((ushort)externIndex), 0, token, 2, 2);
            int columnKind = firstColumn == -1 ? 0 : (firstColumn == lastColumn ? 1 : 2);
            token[4] = (byte)(columnKind | (rowKind << 2));
            int classBits = tokenClass == FormulaTokenClasses.TokenClass.Value ? 1 : (tokenClass == FormulaTokenClasses.TokenClass.Array ? 2 : 0);
            token[5] = (byte)(classBits << 2);
            Array.Copy(BitConverter.GetBytes(table.GetId()), 0, token, 6, 4);
            if (columnKind != 0)
            {
                Array.Copy(BitConverter.GetBytes((ushort)firstColumn), 0, token, 10, 2);
                Array.Copy(BitConverter.GetBytes((ushort)lastColumn), 0, token, 12, 2);
            }
            tableFound = true;
            return token;
        }

        private static ArrayList SplitItems(string text)
        {
            ArrayList items = new ArrayList();
            if (text.Length == 0 || text[0] != '[')
            {
                items.Add(text);
                return items;
            }
            int depth = 0;
            int start = 0;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\'' && i + 1 < text.Length)
                {
                    i++;
                }
                else if (c == '[')
                {
                    depth++;
                }
                else if (c == ']')
                {
                    depth--;
                }
                else if (c == ',' && depth == 0)
                {
                    items.Add(text.Substring(start, i - start));
                    start = i + 1;
                }
            }
            items.Add(text.Substring(start));
            return items;
        }

        private static string Unbracket(string name)
        {
            name = name.Trim();
            if (name.Length >= 2 && name[0] == '[' && name[name.Length - 1] == ']')
            {
                name = name.Substring(1, name.Length - 2);
            }
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                if (name[i] == '\'' && i + 1 < name.Length)
                {
                    i++;
                }
                builder.Append(name[i]);
            }
            return builder.ToString().Trim();
        }

        private static int FindColumn(ListObject table, string item)
        {
            string name = Unbracket(item);
            for (int i = 0; i < table.ListColumns.Count; i++)
            {
                if (string.Equals(table.ListColumns[i].Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            throw new CellsException(ExceptionType.Formula, "The table has no column " + name);
        }
    }
}
