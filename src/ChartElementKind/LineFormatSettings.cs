namespace ChartElementKind
{
    /// <summary>
    /// A preset shadow effect.
    /// </summary>
    internal class LineFormatSettings
    {
    }
}
