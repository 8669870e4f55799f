using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Specifies the tick marks of an axis.
    /// </summary>
    [ComVisible(true)]
    public enum TickMarkType
    {
        None,
        Inside,
        Outside,
        Cross
    }
}
