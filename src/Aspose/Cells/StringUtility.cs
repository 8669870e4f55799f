namespace Aspose.Cells
{
    /// <summary>
    /// Tests strings.
    /// </summary>
    internal static class StringUtility
    {
        /// <summary>
        /// Whether the text holds a character that one byte cannot carry.
        /// </summary>
        internal static bool IsUnicode(string text)
        {
            if (text == null)
            {
                return false;
            }
            foreach (char c in text)
            {
                if (c > 0xFF)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
