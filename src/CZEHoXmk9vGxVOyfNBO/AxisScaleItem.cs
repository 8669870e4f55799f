using MPnCuUb9pKHOBvoWqOJ;
using v9nHdikWTV42FAhiJbO;

namespace CZEHoXmk9vGxVOyfNBO
{
    /// <summary>
    /// One entry of the legend or of the data table.
    /// </summary>
    internal class AxisScaleItem
    {
        /// <summary>
        /// An entry belongs to a chart and to the element that shows it, and is keyed by its index.
        /// </summary>
        internal AxisScaleItem(ChartModel chart, AxisItemsHost owner, int index)
        {
        }
    }
}
