namespace Layout2
{
    /// <summary>
    /// The layout of a row that a sheet reader reads.
    /// </summary>
    internal class RowDefinition
    {
    }
}
