using System.Collections;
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
