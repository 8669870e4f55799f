namespace LabelFlagKind
{
    /// <summary>
    /// A field that data labels can show.
    /// </summary>
    internal enum DataLabelField
    {
        CategoryName,
        SeriesName,
        Value,
        Percentage,
        BubbleSize,
        LegendKey
    }
}
