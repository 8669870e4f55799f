namespace v9nHdikWTV42FAhiJbO
{
    /// <summary>
    /// The chart that the layout and the renderers work on: its series, axes, legend, data table and
    /// plot area.
    /// </summary>
    internal class ChartModel
    {
    }
}
