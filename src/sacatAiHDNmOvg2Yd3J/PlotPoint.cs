namespace sacatAiHDNmOvg2Yd3J
{
    /// <summary>
    /// One plotted point of a sparkline.
    /// </summary>
    internal class PlotPoint
    {
    }
}
