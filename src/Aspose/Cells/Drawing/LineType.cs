using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Specifies the pattern of a chart line.
    /// </summary>
    [ComVisible(true)]
    public enum LineType
    {
        Solid,
        DarkGray,
        MediumGray,
        LightGray
    }
}
