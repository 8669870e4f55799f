namespace ChartLineFillKinds
{
    /// <summary>
    /// How a chart line is filled.
    /// </summary>
    internal enum LineFillKind
    {
        None,
        Automatic,
        Solid,
        Gradient,
        Custom
    }
}
