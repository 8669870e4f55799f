namespace O0sfR3to5I6d1nUMhAq
{
    /// <summary>
    /// The colour of a line or its joins.
    /// </summary>
    internal class LineColor
    {
    }
}
