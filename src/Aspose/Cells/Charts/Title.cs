using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents a chart title or an axis title.
    /// </summary>
    [ComVisible(true)]
    public class Title : ChartFrame
    {
        internal Title(Chart chart) : base(chart)
        {
        }
    }
}
