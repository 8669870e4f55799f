namespace AxisLabelDocking
{
    /// <summary>
    /// The side of its axis that a label is docked to.
    /// </summary>
    internal enum LabelDock
    {
        Left,
        Top,
        Right,
        Bottom
    }
}
