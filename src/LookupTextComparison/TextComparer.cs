using System;

namespace LookupTextComparison
{
    /// <summary>
    /// Compares text as lookups do.
    /// </summary>
    internal static class TextComparer
    {
        /// <summary>
        /// The order of two texts as -1, 0 or 1 in the current culture, without case when
        /// ignoreCase is set.
        /// </summary>
        internal static int Compare(string first, string second, bool ignoreCase)
        {
            return Math.Sign(string.Compare(first, second, ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture));
        }

        internal static int gtmyiFmsO(string first, string second, bool ignoreCase)
        {
            return Compare(first, second, ignoreCase);
        }
    }
}
