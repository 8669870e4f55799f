using System.Text.RegularExpressions;

namespace WelsaTor
{
    /// <summary>
    /// Tests a text against a pattern. An invalid pattern throws, which RegexAddFr uses to refuse
    /// it.
    /// </summary>
    internal static class RegexMatcher
    {
        public static bool IsMatch(string pattern, string text)
        {
            return Regex.IsMatch(text, pattern);
        }
    }
}
