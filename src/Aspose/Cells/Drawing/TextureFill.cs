using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Represents the texture fill of a fill format.
    /// </summary>
    [ComVisible(true)]
    public class TextureFill
    {
    }
}
