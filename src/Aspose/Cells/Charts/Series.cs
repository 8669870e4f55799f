using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents one data series of a chart.
    /// </summary>
    [ComVisible(true)]
    public class Series
    {
        internal Series(WorksheetCollection worksheets, SeriesCollection collection, int index)
        {
        }
    }
}
