using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Represents how a texture is tiled.
    /// </summary>
    [ComVisible(true)]
    public class TilePicOption
    {
    }
}
