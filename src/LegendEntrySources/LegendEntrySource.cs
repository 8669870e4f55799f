namespace LegendEntrySources
{
    /// <summary>
    /// What a legend entry stands for: a series, a trendline or a custom item.
    /// </summary>
    internal enum LegendEntrySource
    {
        Series,
        Trendline,
        Custom,
    }
}
