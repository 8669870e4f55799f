using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents the legend of a chart.
    /// </summary>
    [ComVisible(true)]
    public class Legend : ChartFrame
    {
        internal Legend(Chart chart) : base(chart)
        {
        }
    }
}
