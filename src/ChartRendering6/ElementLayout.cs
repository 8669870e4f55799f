namespace ChartRendering6
{
    /// <summary>
    /// The size of a chart line element.
    /// </summary>
    internal class ElementLayout
    {
    }
}
