namespace bc
{
    /// <summary>
    /// One point of a chart series: its values and its own formats and label.
    /// </summary>
    internal class DataPoint
    {
    }
}
