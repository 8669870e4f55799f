namespace Aspose.Cells
{
    /// <summary>
    /// The order in which a sort key sorts.
    /// </summary>
    public enum SortOrder
    {
        Ascending,
        Descending,
    }
}
