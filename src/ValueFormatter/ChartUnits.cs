namespace ValueFormatter
{
    /// <summary>
    /// Converts and formats the values and units that the XML parts hold.
    /// </summary>
    internal static class ChartUnits
    {
    }
}
