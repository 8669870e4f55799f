namespace wIJf6bz2KgRPUdleA38
{
    /// <summary>
    /// Chart record of the placement of a chart.
    /// </summary>
    internal class PlacementRecord : Biff2.BiffRecord
    {
    }
}
