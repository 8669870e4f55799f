namespace PathFillModes
{
    /// <summary>
    /// How a path program's outline is filled and shaded.
    /// </summary>
    internal enum PathFillKind
    {
        None,
        Normal,
        Arc,
        Corner,
        Line,
        Norm,
        DarkenLess,
        Clockwise,
        CounterClockwise,
        Distorted,
        Right,
        Down
    }
}
