namespace Charting8
{
    /// <summary>
    /// An axis of a chart: its scale, tick marks, labels and title.
    /// </summary>
    internal class Axis2
    {
    }
}
