namespace AxisKinds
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
