namespace ChartElementKind
{
    /// <summary>
    /// How the segments of a chart line are joined.
    /// </summary>
    internal enum LineJoinKind
    {
        Round,
        Bevel,
        Miter
    }
}
