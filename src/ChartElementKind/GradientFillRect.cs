namespace ChartElementKind
{
    /// <summary>
    /// The path shade of a gradient fill: its fill rectangle.
    /// </summary>
    internal class GradientFillRect
    {
    }
}
