namespace TickMarkStyle
{
    /// <summary>
    /// How the tick marks of an axis are drawn.
    /// </summary>
    internal enum TickMarkKind
    {
        None,
        Cross,
        Inside,
        Outside,
        xlNone,
        xlCross,
        xlInside,
        xlOutside,
        cross,
    }
}
