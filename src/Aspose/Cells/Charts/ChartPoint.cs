using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents one point of a chart series.
    /// </summary>
    [ComVisible(true)]
    public class ChartPoint
    {
        internal ChartPoint(Series series, int index)
        {
        }
    }
}
