namespace RowLayouts
{
    /// <summary>
    /// The layout of a row that a sheet reader reads.
    /// </summary>
    internal class RowDefinition
    {
        // The name of the style the row's cells take by default; null for none.
        internal string StyleName;

        internal RowDefinition(string styleName)
        {
            StyleName = styleName;
        }
    }
}
