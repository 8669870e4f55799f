namespace Layout4
{
    /// <summary>
    /// The layout of a column that a sheet reader reads.
    /// </summary>
    internal class ColumnDefinition
    {
    }
}
