using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Represents the fill of a shape or chart element: solid, gradient, texture or pattern.
    /// </summary>
    [ComVisible(true)]
    public class FillFormat
    {
    }
}
