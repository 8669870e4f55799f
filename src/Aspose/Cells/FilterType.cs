namespace Aspose.Cells
{
    /// <summary>
    /// The kind of filter of an auto filter column.
    /// </summary>
    public enum FilterType
    {
        ColorFilter,
        CustomFilters,
        DynamicFilter,
        IconFilter,
        MultipleFilters,
        Top10,
    }
}
