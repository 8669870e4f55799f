namespace CellRangeKinds
{
    /// <summary>
    /// The kind of a number format section, or of a referenced range.
    /// </summary>
    internal enum CellRangeKind
    {
        General,
        RawLength,
        DigitalText,
        Str,
        Text,
        Number,
        Currency,
        Percentage,
        Date,
        Time,
        Cell,
        Row,
        Column,
        Range,
        MultiRange,
        Sheet,
        Table,
        Named,
    }
}
