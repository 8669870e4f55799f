namespace ChartElementKind
{
    /// <summary>
    /// A rotation of a 3-D scene: latitude, longitude and revolution.
    /// </summary>
    internal class FontSettings
    {
    }
}
