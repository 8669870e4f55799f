namespace CellValueTypes
{
    /// <summary>
    /// The kinds of value a cell holds.
    /// </summary>
    internal enum CellValueCategory
    {
        Empty = 0,
        Number = 1,
        String = 2,
        Error = 3,
        Boolean = 4,
        Text,
        Logical
    }
}
