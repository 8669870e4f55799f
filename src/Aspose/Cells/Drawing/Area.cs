using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Represents the fill of a chart element.
    /// </summary>
    [ComVisible(true)]
    public class Area
    {
        internal Area(Aspose.Cells.Charts.Chart chart, object parent)
        {
        }
    }
}
