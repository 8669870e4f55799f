namespace AIa3kIZzfFJDrO4G14N
{
    /// <summary>
    /// The kinds of line end.
    /// </summary>
    internal enum BorderCorners
    {
        None,
        Arrow,
        Triangle,
        Stealth,
        Oval,
        Diamond
    }
}
