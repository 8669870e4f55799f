using System.Runtime.InteropServices;

namespace Aspose.Cells
{
    /// <summary>
    /// Represents a color of a workbook, with its theme and transparency.
    /// </summary>
    [ComVisible(true)]
    public class CellsColor
    {
        internal CellsColor(Workbook workbook)
        {
        }
    }
}
