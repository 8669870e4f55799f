/// <summary>
/// The dash kinds of line.
/// </summary>
internal enum LineStyle
{
    Solid,
    Dash,
    DashDot,
    Dot,
    SmallDot,
    RoundDot,
    SquareDot,
    SystemDot
}
