using System.Collections;
using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents the trend lines of a series.
    /// </summary>
    [ComVisible(true)]
    public class TrendlineCollection : CollectionBase
    {
    }
}
