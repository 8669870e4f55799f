namespace ChartElementKind
{
    /// <summary>
    /// A reflection effect.
    /// </summary>
    internal class SolidFillFormat
    {
    }
}
