namespace FillBrushes
{
    /// <summary>
    /// The brush that fills a line.
    /// </summary>
    internal class FillBrush
    {
    }
}
