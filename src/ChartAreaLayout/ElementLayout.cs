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

        internal Shapes8.DashKind DashStyle = Shapes8.DashKind.Solid;
    }
}
