namespace TrendlineLists
{
    /// <summary>
    /// Add takes a trendline type and returns an int, while the indexer yields base entries.
    /// </summary>
    internal interface IRecordList
    {
        CollectionEntries.BaseEntry this[int index] { get; }
        int Add(TrendlineKinds.TrendlineKind trendlineType);
    }
}
