namespace CellNameChecking
{
    /// <summary>
    /// Tests whether text names a cell.
    /// </summary>
    internal static class CellNameChecker
    {
        /// <summary>
        /// True for a cell name in A1 style, such as "B7" or "$B$7": one to three column letters
        /// up to XFD, then a row number from 1 to 1048576, each part optionally marked absolute.
        /// </summary>
        internal static bool IsCellName(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            int i = 0;
            if (text[i] == '$')
            {
                i++;
            }
            int column = 0;
            int letters = 0;
            while (i < text.Length && ((text[i] >= 'A' && text[i] <= 'Z') || (text[i] >= 'a' && text[i] <= 'z')))
            {
                column = column * 26 + (char.ToUpperInvariant(text[i]) - 'A' + 1);
                letters++;
                i++;
            }
            if (letters == 0 || letters > 3 || column > 16384)
            {
                return false;
            }
            if (i < text.Length && text[i] == '$')
            {
                i++;
            }
            int digits = 0;
            long row = 0;
            while (i < text.Length && text[i] >= '0' && text[i] <= '9')
            {
                row = row * 10 + (text[i] - '0');
                digits++;
                i++;
                if (digits > 7)
                {
                    return false;
                }
            }
            return i == text.Length && digits > 0 && row >= 1 && row <= 1048576;
        }

        internal static bool HHJk4T5HY(string text)
        {
            return IsCellName(text);
        }
    }
}
