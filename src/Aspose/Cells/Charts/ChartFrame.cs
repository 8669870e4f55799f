using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents a framed chart element: titles, labels and the legend.
    /// </summary>
    [ComVisible(true)]
    public class ChartFrame
    {
        internal ChartFrame(Chart chart)
        {
        }
    }
}
