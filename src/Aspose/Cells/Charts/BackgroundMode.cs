using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Specifies the background of a chart text element.
    /// </summary>
    [ComVisible(true)]
    public enum BackgroundMode
    {
        Opaque,
        Transparent
    }
}
