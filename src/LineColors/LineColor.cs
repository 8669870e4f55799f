namespace LineColors
{
    /// <summary>
    /// The colour of a line or its joins.
    /// </summary>
    internal class LineColor
    {
    }
}
