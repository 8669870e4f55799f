using System;
using System.Collections;
using System.Text;
using Aspose.Cells;

namespace NameRemapping
{
    /// <summary>
    /// Evaluates references to cells and ranges of external workbooks.
    /// </summary>
    /// <remarks>
    /// The values of another workbook are the ones cached with its link: one slot of cell
    /// records per sheet of that workbook.
    /// </remarks>
    internal static class RangeEvaluator
    {
        /// <summary>
        /// The cached value of a cell of another workbook; #REF! when the link or its sheet is
        /// not known.
        /// </summary>
        internal static object EvaluateExternalCell(WorksheetCollection worksheets, int bookIndex, int sheetIndex, int row, int column)
        {
            Biff.CellIndex.SortedCellIndex slot = GetSheetValues(worksheets, bookIndex, sheetIndex);
            if (slot == null)
            {
                return ErrorValues2.ErrorValue.Ref;
            }
            return slot.GetValue(row, column);
        }

        internal static object Fi973KKdM(WorksheetCollection worksheets, int bookIndex, int sheetIndex, int row, int column)
        {
            return EvaluateExternalCell(worksheets, bookIndex, sheetIndex, row, column);
        }

        internal static object GetExternalCellValue(WorksheetCollection worksheets, int bookIndex, int sheetIndex, int row, int column)
        {
            return EvaluateExternalCell(worksheets, bookIndex, sheetIndex, row, column);
        }

        /// <summary>
        /// The cached values of a range of another workbook as an array of rows; a row with no
        /// cached cells stays null. The array is kept in cache under the range, so each range is
        /// read once per calculation. #REF! when the link or its sheet is not known.
        /// </summary>
        internal static object EvaluateExternalArea(FormulaTokens3.FormulaNode node, int bookIndex, WorksheetCollection worksheets, int sheetIndex, int firstRow, int firstColumn, int lastRow, int lastColumn, Hashtable cache, object unused)
        {
            string key = "external:" + bookIndex + ":" + sheetIndex + ":" + firstRow + ":" + firstColumn + ":" + lastRow + ":" + lastColumn;
            if (cache != null && cache[key] != null)
            {
                return cache[key];
            }
            Biff.CellIndex.SortedCellIndex slot = GetSheetValues(worksheets, bookIndex, sheetIndex);
            if (slot == null)
            {
                return ErrorValues2.ErrorValue.Ref;
            }
            object[][] values = new object[lastRow - firstRow + 1][];
            for (int row = firstRow; row <= lastRow; row++)
            {
                if (slot.FindByIndex(row) == null)
                {
                    continue;
                }
                object[] items = new object[lastColumn - firstColumn + 1];
                for (int column = firstColumn; column <= lastColumn; column++)
                {
                    items[column - firstColumn] = slot.GetValue(row, column);
                }
                values[row - firstRow] = items;
            }
            if (values[0] == null)
            {
                values[0] = new object[lastColumn - firstColumn + 1];
            }
            if (cache != null)
            {
                cache[key] = values;
            }
            return values;
        }

        internal static object eia(FormulaTokens3.FormulaNode node, int bookIndex, WorksheetCollection worksheets, int sheetIndex, int firstRow, int firstColumn, int lastRow, int lastColumn, Hashtable cache, object unused)
        {
            return EvaluateExternalArea(node, bookIndex, worksheets, sheetIndex, firstRow, firstColumn, lastRow, lastColumn, cache, unused);
        }

        internal static object GetExternalRangeValues(FormulaTokens3.FormulaNode node, int bookIndex, WorksheetCollection worksheets, int sheetIndex, int firstRow, int firstColumn, int lastRow, int lastColumn, Hashtable cache, object unused)
        {
            return EvaluateExternalArea(node, bookIndex, worksheets, sheetIndex, firstRow, firstColumn, lastRow, lastColumn, cache, unused);
        }

        /// <summary>
        /// The value of a name that another workbook defines: the cached cell or range its
        /// stored formula refers to, or the constant it holds. nameIndex is 0-based among the
        /// link's names; #REF! when the link, the name or its sheet is not known. The index alone
        /// picks the name, whatever its sheet; every caller sets option.
        /// </summary>
        internal static object EvaluateExternalName(FormulaTokens3.FormulaNode node, WorksheetCollection worksheets, int bookIndex, int sheetIndex, int nameIndex, bool option, Hashtable cache)
        {
            if (bookIndex < 0)
            {
                return ErrorValues2.ErrorValue.Ref;
            }
            LinkModel.LinkTarget link = worksheets.GetExternalLinks().Gi0KQbSth(bookIndex);
            if (link == null || nameIndex < 0 || nameIndex >= link.Names().Count)
            {
                return ErrorValues2.ErrorValue.Ref;
            }
            NameModels.LinkedExternalName name = (NameModels.LinkedExternalName)link.Names()[nameIndex];
            byte[] data = name.method_5();
            if (data != null)
            {
                return EvaluateNameData(node, worksheets, data, cache);
            }
            string text = name.ip9ZaRLsu(worksheets);
            if (text == null || text == "")
            {
                return ErrorValues2.ErrorValue.Name;
            }
            return EvaluateNameText(node, worksheets, link, bookIndex, text, cache);
        }

        /// <summary>
        /// Reads the first token of a stored name formula: its length comes first (4 bytes in
        /// the extended layout, 2 in the legacy one), then the tokens.
        /// </summary>
        private static object EvaluateNameData(FormulaTokens3.FormulaNode node, WorksheetCollection worksheets, byte[] data, Hashtable cache)
        {
            bool extended = worksheets.GetSettings().IsExtendedGrid;
            int position = extended ? 4 : 2;
            if (data.Length <= position)
            {
                return ErrorValues2.ErrorValue.Ref;
            }
            switch (data[position])
            {
                case 0x1c:
                    return ErrorValues.AlignmentConverter.FromErrorCode(data[position + 1]);
                case 0x1d:
                    return data[position + 1] != 0;
                case 0x1e:
                    return (double)BitConverter.ToUInt16(data, position + 1);
                case 0x1f:
                    return BitConverter.ToDouble(data, position + 1);
                case 0x17:
                    if (extended)
                    {
                        return Encoding.Unicode.GetString(data, position + 3, BitConverter.ToUInt16(data, position + 1) * 2);
                    }
                    if ((data[position + 2] & 1) != 0)
                    {
                        return Encoding.Unicode.GetString(data, position + 3, data[position + 1] * 2);
                    }
                    return Encoding.GetEncoding(28591).GetString(data, position + 3, data[position + 1]);
                case 0x3a:
                case 0x5a:
                case 0x7a:
                    {
                        Protocol.Headers.PacketHeader entry = worksheets.GetExternSheets().GetEntry(BitConverter.ToUInt16(data, position + 1));
                        if (entry == null)
                        {
                            return ErrorValues2.ErrorValue.Ref;
                        }
                        int row = extended ? BitConverter.ToInt32(data, position + 3) : BitConverter.ToUInt16(data, position + 3);
                        int column = extended ? Codecs.ByteReader.ReadColumn(data, position + 7) : data[position + 5];
                        return EvaluateExternalCell(worksheets, entry.Flags, entry.Length, row, column);
                    }
                case 0x3b:
                case 0x5b:
                case 0x7b:
                    {
                        Protocol.Headers.PacketHeader entry = worksheets.GetExternSheets().GetEntry(BitConverter.ToUInt16(data, position + 1));
                        if (entry == null)
                        {
                            return ErrorValues2.ErrorValue.Ref;
                        }
                        int firstRow, lastRow, firstColumn, lastColumn;
                        if (extended)
                        {
                            firstRow = BitConverter.ToInt32(data, position + 3);
                            lastRow = BitConverter.ToInt32(data, position + 7);
                            firstColumn = Codecs.ByteReader.ReadColumn(data, position + 11);
                            lastColumn = Codecs.ByteReader.ReadColumn(data, position + 13);
                        }
                        else
                        {
                            firstRow = BitConverter.ToUInt16(data, position + 3);
                            lastRow = BitConverter.ToUInt16(data, position + 5);
                            firstColumn = data[position + 7];
                            lastColumn = data[position + 9];
                        }
                        if (firstRow == lastRow && firstColumn == lastColumn)
                        {
                            return EvaluateExternalCell(worksheets, entry.Flags, entry.Length, firstRow, firstColumn);
                        }
                        return EvaluateExternalArea(node, entry.Flags, worksheets, entry.Length, firstRow, firstColumn, lastRow, lastColumn, cache, null);
                    }
            }
            return ErrorValues2.ErrorValue.Ref;
        }

        /// <summary>
        /// Reads a name's reference as its link part writes it: a sheet of the linked workbook,
        /// '!', and a cell or a range of absolute or relative cell names.
        /// </summary>
        private static object EvaluateNameText(FormulaTokens3.FormulaNode node, WorksheetCollection worksheets, LinkModel.LinkTarget link, int bookIndex, string text, Hashtable cache)
        {
            if (text[0] == '=')
            {
                text = text.Substring(1);
            }
            int mark = text.LastIndexOf('!');
            if (mark <= 0)
            {
                return ErrorValues2.ErrorValue.Ref;
            }
            string sheetName = text.Substring(0, mark);
            if (sheetName.Length > 1 && sheetName[0] == '\'' && sheetName[sheetName.Length - 1] == '\'')
            {
                sheetName = sheetName.Substring(1, sheetName.Length - 2).Replace("''", "'");
            }
            int bracket = sheetName.IndexOf(']');
            if (sheetName.Length > 0 && sheetName[0] == '[' && bracket != -1)
            {
                sheetName = sheetName.Substring(bracket + 1);
            }
            int sheetIndex = link.IndexOfSheet(sheetName);
            if (sheetIndex == -1)
            {
                return ErrorValues2.ErrorValue.Ref;
            }
            string[] corners = text.Substring(mark + 1).Replace("$", "").Split(':');
            int firstRow, firstColumn, lastRow, lastColumn;
            try
            {
                CellsHelper.CellNameToIndex(corners[0], out firstRow, out firstColumn);
                lastRow = firstRow;
                lastColumn = firstColumn;
                if (corners.Length == 2)
                {
                    CellsHelper.CellNameToIndex(corners[1], out lastRow, out lastColumn);
                }
            }
            catch (CellsException)
            {
                return ErrorValues2.ErrorValue.Ref;
            }
            if (firstRow == lastRow && firstColumn == lastColumn)
            {
                return EvaluateExternalCell(worksheets, bookIndex, sheetIndex, firstRow, firstColumn);
            }
            return EvaluateExternalArea(node, bookIndex, worksheets, sheetIndex, firstRow, firstColumn, lastRow, lastColumn, cache, null);
        }

        /// <summary>
        /// The extern-sheet index in target that stands for the extern-sheet entry index of
        /// source, when a formula moves from one workbook to another: sheets of the source
        /// workbook itself map to the target's sheets of the same names, sheets of a linked
        /// workbook to the target link that referenceMap gives for the source link. The entry is
        /// added to target's list when it is new, and kept in sheetMap. -1 when the sheets or the
        /// link have no counterpart in target.
        /// </summary>
        internal static int vlANoysA9(int index, WorksheetCollection source, WorksheetCollection target, Hashtable sheetMap, Hashtable referenceMap)
        {
            Protocol.Headers.PacketHeader entry = source.GetExternSheets().GetEntry(index);
            if (entry == null)
            {
                return -1;
            }
            int bookIndex;
            int firstSheet = entry.Length;
            int lastSheet = entry.Kind;
            if (entry.Flags == source.GetSelfLinkIndex())
            {
                bookIndex = target.GetSelfLinkIndex();
                if (firstSheet != 0xFFFF)
                {
                    firstSheet = MapSheet(source, target, firstSheet);
                    lastSheet = MapSheet(source, target, lastSheet);
                    if (firstSheet == -1 || lastSheet == -1)
                    {
                        return -1;
                    }
                }
            }
            else
            {
                if (referenceMap == null || referenceMap[(int)entry.Flags] == null)
                {
                    return -1;
                }
                bookIndex = (int)referenceMap[(int)entry.Flags];
            }
            int result = target.GetExternSheets().FindOrAddEntry((ushort)bookIndex, (ushort)firstSheet, (ushort)lastSheet);
            sheetMap[index] = result;
            return result;
        }

        private static int MapSheet(WorksheetCollection source, WorksheetCollection target, int sheetIndex)
        {
            if (sheetIndex < 0 || sheetIndex >= source.Count)
            {
                return -1;
            }
            return target.IndexOfSheet(source[sheetIndex].Name);
        }

        private static Biff.CellIndex.SortedCellIndex GetSheetValues(WorksheetCollection worksheets, int bookIndex, int sheetIndex)
        {
            if (bookIndex < 0 || sheetIndex < 0)
            {
                return null;
            }
            LinkModel.LinkTarget link = worksheets.GetExternalLinks().Gi0KQbSth(bookIndex);
            if (link == null)
            {
                return null;
            }
            return link.GetSlot(sheetIndex);
        }
    }
}
