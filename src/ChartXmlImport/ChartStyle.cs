namespace ChartXmlImport
{
    /// <summary>
    /// The settings of one chart of a chart template.
    /// </summary>
    internal class ChartStyle
    {
    }
}
