namespace ChartElementKind
{
    /// <summary>
    /// How the segments of a chart line are joined.
    /// </summary>
    internal enum ArrowShape
    {
        Round,
        Bevel,
        Miter
    }
}
