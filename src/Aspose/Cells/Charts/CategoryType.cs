using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Specifies how a category axis is scaled.
    /// </summary>
    [ComVisible(true)]
    public enum CategoryType
    {
        AutomaticScale,
        CategoryScale,
        TimeScale
    }
}
