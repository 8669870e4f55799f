using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Specifies the marker style of a series or point.
    /// </summary>
    [ComVisible(true)]
    public enum ChartMarkerType
    {
        Automatic,
        None,
        Circle,
        Dash,
        Diamond,
        Dot,
        Square,
        SquarePlus,
        SquareStar,
        SquareX,
        Triangle
    }
}
