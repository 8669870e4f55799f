namespace ChartElementKind
{
    /// <summary>
    /// The angle and scaling of a linear gradient fill.
    /// </summary>
    internal class LinearGradientSettings
    {
    }
}
