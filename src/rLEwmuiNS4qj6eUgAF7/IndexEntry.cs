namespace rLEwmuiNS4qj6eUgAF7
{
    /// <summary>
    /// Where one bucket of strings starts: its stream position and its offset in its record.
    /// </summary>
    internal struct IndexEntry
    {
    }
}
