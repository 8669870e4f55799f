namespace CellKinds
{
    /// <summary>
    /// The kind of the value that a cell holds. ValueN names the kind N.
    /// </summary>
    internal enum CellErrorCode
    {
        Number = 0,
        Double = 1,
        String = 2,
        Text = String,
        Error = 3,
        Value4 = 4,
        Empty = 7,
        Blank = Empty,
        空白 = Empty,
        Value7 = Empty,
    }
}
