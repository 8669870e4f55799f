using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Specifies the compound style of a line.
    /// </summary>
    [ComVisible(true)]
    public enum MsoLineStyle
    {
        Single,
        ThinThin,
        ThinThick,
        ThickThin,
        ThickBetweenThin
    }
}
