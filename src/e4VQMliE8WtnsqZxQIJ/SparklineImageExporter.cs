namespace e4VQMliE8WtnsqZxQIJ
{
    /// <summary>
    /// Draws a sparkline to an image, a file or a stream.
    /// </summary>
    internal static class SparklineImageExporter
    {
    }
}
