using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents the data table of a chart.
    /// </summary>
    [ComVisible(true)]
    public class ChartDataTable
    {
    }
}
