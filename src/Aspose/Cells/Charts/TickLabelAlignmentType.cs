using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Specifies the alignment of the tick labels of an axis.
    /// </summary>
    [ComVisible(true)]
    public enum TickLabelAlignmentType
    {
        Center
    }
}
