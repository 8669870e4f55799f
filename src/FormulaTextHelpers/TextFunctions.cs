using Aspose.Cells;

namespace FormulaTextHelpers
{
    /// <summary>
    /// Text helpers of the formula functions.
    /// </summary>
    /// <remarks>
    /// The first evaluator calls these where the second calls dn.TextFunctions and
    /// TextUtilities.TextFunctions; they forward.
    /// </remarks>
    internal static class TextFunctions
    {
        /// <summary>
        /// The scalar text of the trim handler, trimmed.
        /// </summary>
        internal static string RjTNJ67H4(string text)
        {
            return TextUtilities.TextFunctions.Trim(text);
        }

        /// <summary>
        /// The byte form of the replace handler.
        /// </summary>
        internal static object uhlvpC0ok(string text, int start, int count, string newText)
        {
            return FormulaTextFunctions.TextFunctions.uhlvpC0ok(text, start, count, newText);
        }

        internal static object JIhYoaMJN(string text, string within, object start, bool byteMode, WorkbookSettings settings)
        {
            return FormulaTextFunctions.TextFunctions.JIhYoaMJN(text, within, start, byteMode, settings);
        }

        internal static object fx3HAF3jb(object[][] texts, string within, object start, bool byteMode, WorkbookSettings settings)
        {
            return FormulaTextFunctions.TextFunctions.fx3HAF3jb(texts, within, start, byteMode, settings);
        }
    }
}
