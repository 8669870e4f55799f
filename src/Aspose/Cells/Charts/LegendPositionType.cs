using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Specifies the position of the legend of a chart.
    /// </summary>
    [ComVisible(true)]
    public enum LegendPositionType
    {
        Bottom,
        Corner,
        Left,
        Right,
        Top
    }
}
