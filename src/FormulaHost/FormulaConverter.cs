using System.Text;

namespace FormulaHost
{
    /// <summary>
    /// Converts formulas between their stored and displayed forms.
    /// </summary>
    internal static class FormulaConverter
    {
        /// <summary>
        /// Splits a header or footer into its left, centre and right sections.
        /// </summary>
        internal static string[] SplitHeaderFooter(string text)
        {
            string[] sections = new string[3];
            Aspose.Cells.PageSetup.yOPDtlRah(text, sections);
            return sections;
        }

        internal static string ConvertR1C1ToA1(string text, int row, int column)
        {
            return ConvertR1C1(text, row, column);
        }

        /// <summary>
        /// Rewrites the R1C1 references of a formula in A1 style. Relative parts (R[-1], C[2], a
        /// bare R or C) count from the given cell, or from the first row and column when it is
        /// negative. Quoted text and quoted sheet names are left as they are; a whole row or
        /// column (R2, C3) becomes a row or column range.
        /// </summary>
        internal static string ConvertR1C1(string text, int row, int column)
        {
            if (text == null)
            {
                return null;
            }
            if (row < 0)
            {
                row = 0;
            }
            if (column < 0)
            {
                column = 0;
            }
            StringBuilder sb = new StringBuilder(text.Length + 8);
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (c == '"' || c == '\'')
                {
                    int end = i + 1;
                    while (end < text.Length)
                    {
                        if (text[end] == c)
                        {
                            if (end + 1 < text.Length && text[end + 1] == c)
                            {
                                end += 2;
                                continue;
                            }
                            break;
                        }
                        end++;
                    }
                    end = end < text.Length ? end + 1 : end;
                    sb.Append(text, i, end - i);
                    i = end;
                    continue;
                }
                if ((c == 'R' || c == 'r' || c == 'C' || c == 'c') && (i == 0 || !IsNamePart(text[i - 1])))
                {
                    int next;
                    string reference = ReadReference(text, i, row, column, out next);
                    if (reference != null)
                    {
                        sb.Append(reference);
                        i = next;
                        continue;
                    }
                }
                if (IsNamePart(c))
                {
                    // A whole name or number is copied at once so that its inner letters are not
                    // taken for references.
                    int end = i;
                    while (end < text.Length && IsNamePart(text[end]))
                    {
                        end++;
                    }
                    sb.Append(text, i, end - i);
                    i = end;
                    continue;
                }
                sb.Append(c);
                i++;
            }
            return sb.ToString();
        }

        private static bool IsNamePart(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '.' || c == '\\' || c == '$';
        }

        // Reads one R1C1 reference at start; null when the text there is no reference.
        private static string ReadReference(string text, int start, int row, int column, out int next)
        {
            next = start;
            int i = start;
            bool hasRow = false;
            bool hasColumn = false;
            int rowValue = row;
            int columnValue = column;
            bool rowAbsolute = false;
            bool columnAbsolute = false;
            if (text[i] == 'R' || text[i] == 'r')
            {
                hasRow = true;
                i++;
                if (!ReadPart(text, ref i, row, out rowValue, out rowAbsolute))
                {
                    return null;
                }
            }
            if (i < text.Length && (text[i] == 'C' || text[i] == 'c'))
            {
                hasColumn = true;
                i++;
                if (!ReadPart(text, ref i, column, out columnValue, out columnAbsolute))
                {
                    return null;
                }
            }
            if (!hasRow && !hasColumn)
            {
                return null;
            }
            // A letter, digit or bracket after the reference makes it part of a name or a call.
            if (i < text.Length && (IsNamePart(text[i]) || text[i] == '(' || text[i] == '['))
            {
                return null;
            }
            next = i;
            bool inRange = (i < text.Length && text[i] == ':') || (start > 0 && text[start - 1] == ':');
            string rowText = (rowAbsolute ? "$" : "") + (rowValue + 1);
            string columnText = (columnAbsolute ? "$" : "") + Aspose.Cells.CellsHelper.ColumnIndexToName(columnValue);
            if (hasRow && hasColumn)
            {
                return columnText + rowText;
            }
            if (hasRow)
            {
                return inRange ? rowText : rowText + ":" + rowText;
            }
            return inRange ? columnText : columnText + ":" + columnText;
        }

        // Reads the number after R or C: absolute (R3), relative in brackets (R[-2]) or none
        // (the base row or column itself).
        private static bool ReadPart(string text, ref int i, int baseValue, out int value, out bool absolute)
        {
            value = baseValue;
            absolute = false;
            if (i < text.Length && text[i] == '[')
            {
                int close = text.IndexOf(']', i);
                int offset;
                if (close == -1 || !int.TryParse(text.Substring(i + 1, close - i - 1), out offset))
                {
                    return false;
                }
                value = baseValue + offset;
                i = close + 1;
                return true;
            }
            int end = i;
            while (end < text.Length && char.IsDigit(text[end]))
            {
                end++;
            }
            if (end > i)
            {
                int number;
                if (!int.TryParse(text.Substring(i, end - i), out number) || number < 1)
                {
                    return false;
                }
                value = number - 1;
                absolute = true;
                i = end;
            }
            return true;
        }
    }
}
