namespace AxisKind
{
    /// <summary>
    /// How a category axis spaces its categories: as plain categories or on a time scale.
    /// </summary>
    internal enum AxisCategoryType
    {
        Auto,
        Date,
        TimeScale,
        xlTimeScale,
        Category,
        CategoryScale,
        Time,
        DateTime,
        Text,
    }
}
