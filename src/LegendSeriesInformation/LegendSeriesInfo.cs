namespace LegendSeriesInformation
{
    /// <summary>
    /// The series information that a legend container hands out.
    /// </summary>
    internal class LegendSeriesInfo
    {
    }
}
