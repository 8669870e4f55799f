using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Specifies where the tick labels of an axis are drawn.
    /// </summary>
    [ComVisible(true)]
    public enum TickLabelPositionType
    {
        None,
        Low,
        High,
        NextToAxis
    }
}
