using Aspose.Cells.Drawing;
using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents a trend line of a series.
    /// </summary>
    [ComVisible(true)]
    public class Trendline : Line
    {
        internal Trendline(Series series) : base(series.GetSeriesCollection().GetChart(), series)
        {
        }
    }
}
