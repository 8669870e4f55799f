namespace TextAlignments
{
    /// <summary>
    /// How a label is aligned in the rectangle that it is drawn into.
    /// </summary>
    internal enum TextAlignment
    {
        Center,
        Top,
        Bottom,
        MiddleRight,
        MiddleLeft,
        Right,
        Left,
        xlCenter,
        xlTop,
        xlRight,
        TopLeft,
        Auto,
        cEi,
    }
}
