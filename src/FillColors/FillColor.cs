namespace FillColors
{
    /// <summary>
    /// The colour that fills a line.
    /// </summary>
    internal class FillColor
    {
    }
}
