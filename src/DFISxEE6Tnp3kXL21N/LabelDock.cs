namespace DFISxEE6Tnp3kXL21N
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
