namespace FrameKind
{
    /// <summary>
    /// Which element a chart frame belongs to.
    /// </summary>
    internal enum FrameType
    {
        Custom,
        ChartTitle,
        AxisTitle
    }
}
