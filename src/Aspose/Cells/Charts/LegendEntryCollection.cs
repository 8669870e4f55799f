using System.Collections;
using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents the entries of a chart legend.
    /// </summary>
    [ComVisible(true)]
    public class LegendEntryCollection : CollectionBase
    {
    }
}
