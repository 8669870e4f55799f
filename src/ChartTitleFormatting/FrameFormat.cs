namespace ChartTitleFormatting
{
    /// <summary>
    /// The explicit position and size of a chart frame, in the chart's 1/4000 units: x, y,
    /// width and height.
    /// </summary>
    internal class FrameFormat
    {
        internal int X;
        internal int Y;
        internal int Width;
        internal int Height;
    }
}
