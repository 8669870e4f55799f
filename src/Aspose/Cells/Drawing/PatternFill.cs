using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Represents the pattern fill of a fill format.
    /// </summary>
    [ComVisible(true)]
    public class PatternFill
    {
    }
}
