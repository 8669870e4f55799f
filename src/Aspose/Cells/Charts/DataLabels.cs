using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents the data labels of a series, a point or a chart group.
    /// </summary>
    [ComVisible(true)]
    public class DataLabels : ChartFrame
    {
        internal DataLabels(Chart chart, object parent) : base(chart)
        {
        }
    }
}
