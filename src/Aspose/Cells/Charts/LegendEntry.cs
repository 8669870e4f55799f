using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents one entry of a chart legend.
    /// </summary>
    [ComVisible(true)]
    public class LegendEntry
    {
    }
}
