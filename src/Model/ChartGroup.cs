using Aspose.Cells.Charts;

namespace Model
{
    /// <summary>
    /// A group of series of one chart type on one axis group of a chart.
    /// </summary>
    internal class ChartGroup
    {
        internal ChartGroup(object groups)
        {
        }

        internal ChartGroup(object groups, ChartType type, bool isSecondary)
        {
        }
    }
}
