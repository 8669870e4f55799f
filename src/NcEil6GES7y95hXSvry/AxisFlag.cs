namespace NcEil6GES7y95hXSvry
{
    /// <summary>
    /// Which kind of axis an axis is.
    /// </summary>
    internal enum AxisFlag
    {
        None,
        Category,
        Value,
        Series
    }
}
