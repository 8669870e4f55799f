using MPnCuUb9pKHOBvoWqOJ;

namespace Charting.DataTables
{
    /// <summary>
    /// The data table of a chart, which holds one entry per series as the legend does.
    /// </summary>
    internal class ChartDataTableHost : AxisItemsHost
    {
    }
}
