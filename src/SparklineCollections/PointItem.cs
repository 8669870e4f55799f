namespace SparklineCollections
{
    /// <summary>
    /// One point of a sparkline.
    /// </summary>
    internal class PointItem
    {
    }
}
