namespace Numerics
{
    /// <summary>
    /// Parses integers from text.
    /// </summary>
    internal static class IntParser
    {
        /// <summary>
        /// Parses the text as a whole number; a fractional value such as "12.7" is cut to 12.
        /// </summary>
        internal static int Parse(string text)
        {
            int value;
            if (int.TryParse(text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out value))
                return value;
            return (int) double.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
