using System.Collections;
using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents the collection of a chart's series.
    /// </summary>
    [ComVisible(true)]
    public class SeriesCollection : CollectionBase
    {
    }
}
