namespace LineFormats
{
    /// <summary>
    /// The dash patterns of a line.
    /// </summary>
    internal enum DashKind
    {
        Solid,
        Dash,
        Dot,
        DashDot,
        DashDotDot,
        DarkGray,
        MediumGray,
        LightGray
    }
}
