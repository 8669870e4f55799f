namespace ChartElementKind
{
    /// <summary>
    /// A soft edge effect.
    /// </summary>
    internal class OuterShadowFormat
    {
    }
}
