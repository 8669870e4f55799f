namespace ChartElementKind
{
    /// <summary>
    /// The effects of a chart element: glow, soft edge, reflection and shadows.
    /// </summary>
    internal class EffectList
    {
    }
}
