using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Specifies where an axis crosses the other axis.
    /// </summary>
    [ComVisible(true)]
    public enum CrossType
    {
        Automatic,
        Maximum,
        Custom
    }
}
