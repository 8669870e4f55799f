using Aspose.Cells.Drawing;
using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents a chart: its series, axes, titles and the shape that places it on a sheet.
    /// </summary>
    [ComVisible(true)]
    public class Chart
    {
        internal Chart(Worksheet worksheet)
        {
        }

        internal Chart(Worksheet worksheet, ShapeCollection shapes)
        {
        }

        internal Chart(Worksheet worksheet, ChartType type)
        {
        }
    }
}
