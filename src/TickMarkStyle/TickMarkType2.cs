namespace TickMarkStyle
{
    /// <summary>
    /// How the tick marks of an axis are drawn.
    /// </summary>
    internal enum TickMarkType2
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
