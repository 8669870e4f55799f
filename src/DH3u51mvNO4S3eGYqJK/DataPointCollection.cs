namespace DH3u51mvNO4S3eGYqJK
{
    /// <summary>
    /// The points of a chart series.
    /// </summary>
    internal class DataPointCollection
    {
    }
}
