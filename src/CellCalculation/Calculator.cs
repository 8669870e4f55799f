using System.Collections;
using System.Text;

namespace CellCalculation
{
    /// <summary>
    /// Calculates the formulas of cells.
    /// </summary>
    internal static class Calculator
    {
        /// <summary>
        /// Splits what a print area or print titles name refers to into the page setup's texts,
        /// the areas without their sheet names: for a print area, the areas joined by commas (the
        /// second text is null); for print titles, the rows (such as $1:$2) and the columns (such
        /// as $A:$B), each null when the name has none.
        /// </summary>
        internal static void bbv9SD819(Aspose.Cells.Name name, bool isPrintArea, out string first, out string second)
        {
            first = null;
            second = null;
            string refersTo = name.RefersTo;
            if (refersTo == null)
            {
                return;
            }
            if (refersTo.StartsWith("="))
            {
                refersTo = refersTo.Substring(1);
            }
            ArrayList areas = SplitAreas(refersTo);
            StringBuilder areaText = new StringBuilder();
            foreach (string area in areas)
            {
                if (isPrintArea)
                {
                    if (areaText.Length > 0)
                    {
                        areaText.Append(',');
                    }
                    areaText.Append(area);
                }
                else if (IsRowRange(area))
                {
                    first = area;
                }
                else
                {
                    second = area;
                }
            }
            if (isPrintArea && areaText.Length > 0)
            {
                first = areaText.ToString();
            }
        }

        internal static void GetRanges(Aspose.Cells.Name name, bool isPrintArea, out string first, out string second)
        {
            bbv9SD819(name, isPrintArea, out first, out second);
        }

        /// <summary>
        /// Evaluates the reference that a range reader's formula holds: the sheet and the area
        /// of its first 3-D reference token (leading attribute tokens passed over) are set on the
        /// reader. A sheet that the reference does not name in this workbook is taken as the
        /// given sheet index; a formula without such a token leaves the reader as it was.
        /// </summary>
        internal static void JieueV5rY(Aspose.Cells.WorksheetCollection worksheets, SheetFormulas.CellRangeReader reader, byte[] formula, int sheetIndex)
        {
            if (formula == null || formula.Length < 5)
            {
                return;
            }
            int position = 4;
            int end = System.Math.Min(System.BitConverter.ToInt32(formula, 0) + 4, formula.Length);
            while (position + 4 <= end && formula[position] == 0x19 && formula[position + 1] != 4)
            {
                position += 4;
            }
            if (position >= end)
            {
                return;
            }
            int firstRow, lastRow, firstColumn, lastColumn;
            switch (formula[position])
            {
                case 0x3A:
                case 0x5A:
                case 0x7A:
                    if (position + 9 > end)
                    {
                        return;
                    }
                    firstRow = lastRow = System.BitConverter.ToInt32(formula, position + 3);
                    firstColumn = lastColumn = Codecs.ByteReader.ReadColumn(formula, position + 7);
                    break;
                case 0x3B:
                case 0x5B:
                case 0x7B:
                    if (position + 15 > end)
                    {
                        return;
                    }
                    firstRow = System.BitConverter.ToInt32(formula, position + 3);
                    lastRow = System.BitConverter.ToInt32(formula, position + 7);
                    firstColumn = Codecs.ByteReader.ReadColumn(formula, position + 11);
                    lastColumn = Codecs.ByteReader.ReadColumn(formula, position + 13);
                    break;
                default:
                    return;
            }
            int index = worksheets.GetExternSheets().GetSingleSheetIndex(worksheets, System.BitConverter.ToUInt16(formula, position + 1));
            if (index < 0)
            {
                index = sheetIndex;
            }
            if (index < 0 || index >= worksheets.Count)
            {
                return;
            }
            reader.RangeName = worksheets[index].Name;
            reader.StartRow = firstRow;
            reader.EndRow = lastRow;
            reader.StartColumn = firstColumn;
            reader.EndColumn = lastColumn;
            reader.IsLoaded = true;
        }

        // The areas of a reference list, each without the sheet name before its '!'; commas in
        // quoted sheet names do not split.
        private static ArrayList SplitAreas(string text)
        {
            ArrayList areas = new ArrayList();
            bool quoted = false;
            int start = 0;
            for (int i = 0; i <= text.Length; i++)
            {
                if (i < text.Length && text[i] == '\'')
                {
                    quoted = !quoted;
                }
                else if (i == text.Length || (text[i] == ',' && !quoted))
                {
                    string area = text.Substring(start, i - start).Trim();
                    int bang = area.LastIndexOf('!');
                    if (bang != -1)
                    {
                        area = area.Substring(bang + 1);
                    }
                    if (area.Length > 0)
                    {
                        areas.Add(area);
                    }
                    start = i + 1;
                }
            }
            return areas;
        }

        // A range of whole rows, such as $1:$3, holds no letters.
        private static bool IsRowRange(string area)
        {
            foreach (char c in area)
            {
                if (char.IsLetter(c))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
