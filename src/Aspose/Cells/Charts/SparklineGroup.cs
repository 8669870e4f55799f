using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents a group of sparklines that share their settings.
    /// </summary>
    [ComVisible(true)]
    public class SparklineGroup
    {
    }
}
