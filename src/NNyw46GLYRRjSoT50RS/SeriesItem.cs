namespace NNyw46GLYRRjSoT50RS
{
    /// <summary>
    /// A series as the series collections hand it out.
    /// </summary>
    internal interface SeriesItem
    {
    }
}
