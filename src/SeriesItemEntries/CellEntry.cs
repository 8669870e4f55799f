namespace SeriesItemEntries
{
    /// <summary>
    /// One entry of a series item list.
    /// </summary>
    internal class CellEntry
    {
    }
}
