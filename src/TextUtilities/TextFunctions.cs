using System.Text;

namespace TextUtilities
{
    /// <summary>
    /// Text trimming of formula values.
    /// </summary>
    internal static class TextFunctions
    {
        /// <summary>
        /// The text without spaces at either end and with each run of spaces inside it cut to
        /// one space.
        /// </summary>
        internal static string Trim(string text)
        {
            StringBuilder result = new StringBuilder(text.Length);
            bool space = false;
            foreach (char c in text.Trim(' '))
            {
                if (c == ' ')
                {
                    if (space)
                    {
                        continue;
                    }
                    space = true;
                }
                else
                {
                    space = false;
                }
                result.Append(c);
            }
            return result.ToString();
        }
    }
}
