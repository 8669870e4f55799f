namespace LegacyFormulaConversion
{
    /// <summary>
    /// Converts formula bytes of the extended format to the legacy format.
    /// </summary>
    internal static class LegacyFormulaConverter
    {
        /// <summary>
        /// The formula in the legacy format; null when a token is not known. With begin -1 the
        /// whole formula is read from its length; otherwise the tokens from begin to the end of
        /// data. References that the legacy grid cannot hold become their error forms.
        /// </summary>
        internal static byte[] Convert(byte[] data, int begin)
        {
            if (data == null)
            {
                return null;
            }
            return LegacyFormulaBytes.BinaryFormulaConverter.Translate(data, begin, data.Length, data.Length, false);
        }
    }
}
