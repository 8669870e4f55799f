namespace ChartElementKind
{
    /// <summary>
    /// A glow effect of a reflection.
    /// </summary>
    internal class PatternFillFormat
    {
    }
}
