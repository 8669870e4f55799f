namespace bEKn6cGNhXy9a8ElKkI
{
    /// <summary>
    /// One entry of a series item list.
    /// </summary>
    internal class CellEntry
    {
    }
}
