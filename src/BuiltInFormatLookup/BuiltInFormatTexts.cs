namespace BuiltInFormatLookup
{
    /// <summary>
    /// Tests format texts.
    /// </summary>
    internal static class BuiltInFormatTexts
    {
        /// <summary>
        /// The text of the built-in number format of that index, "" for none.
        /// </summary>
        internal static string VnQNNmMZI(int index)
        {
            return App.CellFormatting.EnumConverters.GetBuiltInNumberFormat(index);
        }
    }
}
