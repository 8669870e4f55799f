namespace CellValueKind
{
    /// <summary>
    /// What a value source of a series holds.
    /// </summary>
    internal enum ValueSourceType
    {
        Empty,
        Invalid,
        CellReference,
        AreaReference,
        Formula,
        Literal
    }
}
