using Aspose.Cells.Drawing;
using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents the error bars of a series.
    /// </summary>
    [ComVisible(true)]
    public class ErrorBar : Line
    {
        internal ErrorBar(Chart chart, object parent) : base(chart, parent)
        {
        }
    }
}
