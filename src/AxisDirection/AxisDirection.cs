namespace AxisDirection
{
    /// <summary>
    /// Where an axis of a chart lies: the primary category axis at the bottom, the primary value
    /// axis at the left, the secondary ones at the top and at the right, the series axis in depth.
    /// </summary>
    internal enum AxisDirection
    {
        Bottom,
        Left,
        Top,
        Right,
        Depth,
        maximum,
        Vertical = Left,
        SecondaryVertical = Right,
        Value = Left,
        Z = Right
    }
}
