using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Specifies the dash style of a line.
    /// </summary>
    [ComVisible(true)]
    public enum MsoLineDashStyle
    {
        Solid,
        Dash,
        DashDot,
        DashDotDot,
        DashLongDash,
        DashLongDashDot,
        RoundDot,
        SquareDot
    }
}
