namespace SortCriterionKinds
{
    /// <summary>
    /// What a sort key sorts on.
    /// </summary>
    internal enum CriterionKind
    {
        Value,
        CellColor,
        FontColor,
        CellIcon,
    }
}
