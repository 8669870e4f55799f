namespace ChartElementKind
{
    /// <summary>
    /// An outer shadow effect.
    /// </summary>
    internal class ReflectionEffectFormat
    {
    }
}
