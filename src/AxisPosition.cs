/// <summary>
/// The side of the plot area an axis is drawn on.
/// </summary>
internal enum AxisPosition
{
    Bottom,
    Top,
    Left,
    Right
}
