using System.Collections;
using Aspose.Cells;

namespace RangeHost
{
    /// <summary>
    /// Parses the ranges and document properties of a workbook.
    /// </summary>
    internal static class RangeParser
    {
        // The document property elements of a SpreadsheetML workbook, in the order the loader
        // handles them by position.
        internal static readonly string[] DocumentPropertyNames = new string[]
        {
            "Title", "Subject", "Author", "Keywords", "Description", "LastAuthor", "Revision", "AppName",
            "TotalTime", "LastPrinted", "Created", "LastSaved", "Pages", "Words", "Characters", "Category",
            "PresentationFormat", "Manager", "Company", "Guid", "HyperlinkBase", "Bytes", "Lines", "Paragraphs",
            "CharactersWithSpaces", "Version"
        };

        // The child elements of a SpreadsheetML style, in the order the loader handles them by
        // position.
        internal static readonly string[] StyleElementNames = new string[]
        {
            "Alignment", "Borders", "Font", "Interior", "NumberFormat", "Protection"
        };

        private const int LastRow = 1048575;

        private const int LastColumn = 16383;

        /// <summary>
        /// An area given in R1C1 form with absolute numbers (R2C3:R4C5, R2, C3:C4).
        /// </summary>
        internal static CellArea ParseRange(string text)
        {
            return ParseRangeAt(text, 0, 0);
        }

        /// <summary>
        /// An area given in R1C1 form, offsets in brackets counted from the given cell.
        /// </summary>
        internal static CellArea ParseRangeAt(string text, int row, int column)
        {
            string[] parts = text.Trim().Split(':');
            int startRow, startColumn, endRow, endColumn;
            ParseCell(parts[0], row, column, out startRow, out startColumn);
            if (parts.Length > 1)
            {
                ParseCell(parts[1], row, column, out endRow, out endColumn);
            }
            else
            {
                endRow = startRow;
                endColumn = startColumn;
            }
            CellArea area = new CellArea();
            // A part without a row stands for whole columns, one without a column for whole rows.
            area.StartRow = startRow < 0 ? 0 : startRow;
            area.EndRow = endRow < 0 ? LastRow : endRow;
            area.StartColumn = startColumn < 0 ? 0 : startColumn;
            area.EndColumn = endColumn < 0 ? LastColumn : endColumn;
            return area;
        }

        /// <summary>
        /// Adds the areas of a comma-separated list of R1C1 areas.
        /// </summary>
        internal static void ParseRanges(string text, ArrayList areas)
        {
            foreach (string part in text.Split(','))
            {
                if (part.Trim().Length > 0)
                {
                    areas.Add(ParseRange(part));
                }
            }
        }

        // The row and column of one end of an R1C1 area; -1 where the part has none.
        private static void ParseCell(string text, int baseRow, int baseColumn, out int row, out int column)
        {
            row = -1;
            column = -1;
            text = text.Trim().ToUpperInvariant();
            int i = 0;
            if (i < text.Length && text[i] == 'R')
            {
                row = ParseIndex(text, ref i, baseRow);
            }
            if (i < text.Length && text[i] == 'C')
            {
                column = ParseIndex(text, ref i, baseColumn);
            }
        }

        // After the letter at i: a number (absolute, from 1), an offset in brackets from the base
        // or nothing (the base itself).
        private static int ParseIndex(string text, ref int i, int baseIndex)
        {
            i++;
            if (i < text.Length && text[i] == '[')
            {
                int end = text.IndexOf(']', i);
                int offset = int.Parse(text.Substring(i + 1, end - i - 1), System.Globalization.CultureInfo.InvariantCulture);
                i = end + 1;
                return baseIndex + offset;
            }
            int start = i;
            while (i < text.Length && char.IsDigit(text[i]))
            {
                i++;
            }
            if (i == start)
            {
                return baseIndex;
            }
            return int.Parse(text.Substring(start, i - start), System.Globalization.CultureInfo.InvariantCulture) - 1;
        }
    }
}
