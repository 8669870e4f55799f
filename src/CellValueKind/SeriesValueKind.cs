namespace CellValueKind
{
    /// <summary>
    /// Whether the values of a series are literal numbers or a reference.
    /// </summary>
    internal enum SeriesValueKind
    {
        Number,
        Reference
    }
}
