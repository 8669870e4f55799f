using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Represents the line or border of a chart element.
    /// </summary>
    [ComVisible(true)]
    public class Line
    {
        internal Line(Aspose.Cells.Charts.Chart chart, object parent)
        {
        }
    }
}
