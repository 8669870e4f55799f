using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents an axis of a chart.
    /// </summary>
    [ComVisible(true)]
    public class Axis
    {
        internal Axis(NcEil6GES7y95hXSvry.AxisFlag flag, bool isPrimary, Chart chart)
        {
        }
    }
}
