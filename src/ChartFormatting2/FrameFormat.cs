namespace ChartFormatting2
{
    /// <summary>
    /// The explicit position and size of a chart frame.
    /// </summary>
    internal class FrameFormat
    {
    }
}
