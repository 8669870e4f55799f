namespace ChartElementKind
{
    /// <summary>
    /// A vector of a 3-D scene.
    /// </summary>
    internal class AdjustValues
    {
    }
}
