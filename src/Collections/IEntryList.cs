namespace Collections
{
    /// <summary>
    /// Indexed, append-only view over cell entries; nothing here removes an entry.
    /// </summary>
    internal interface IEntryList
    {
        int Count { get; }
        bEKn6cGNhXy9a8ElKkI.CellEntry this[int index] { get; }
        void Add(bEKn6cGNhXy9a8ElKkI.CellEntry pwptShape);
    }
}
