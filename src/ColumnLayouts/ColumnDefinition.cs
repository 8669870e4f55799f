namespace ColumnLayouts
{
    /// <summary>
    /// The layout of a column that a sheet reader reads.
    /// </summary>
    internal class ColumnDefinition
    {
        // The style the cells of the column take by default.
        internal int StyleIndex;

        internal ColumnDefinition(int styleIndex)
        {
            StyleIndex = styleIndex;
        }
    }
}
