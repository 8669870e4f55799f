using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents the tick-mark labels of a chart axis.
    /// </summary>
    [ComVisible(true)]
    public class TickLabels
    {
    }
}
