namespace ChartFormatting2
{
    /// <summary>
    /// The series and point that a chart text element is linked to.
    /// </summary>
    internal class SeriesPointRef
    {
    }
}
