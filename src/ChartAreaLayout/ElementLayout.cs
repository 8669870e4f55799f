namespace ChartAreaLayout
{
    /// <summary>
    /// The size of a chart line element.
    /// </summary>
    /// <remarks>
    /// The width (in points) and the dash pattern of a chart line.
    /// </remarks>
    internal class ElementLayout
    {
        internal double Width = 1.0;

        internal LineFormats.DashKind DashStyle = LineFormats.DashKind.Solid;
    }
}
