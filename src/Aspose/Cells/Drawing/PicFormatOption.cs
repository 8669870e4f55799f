using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Represents how a picture fills a shape.
    /// </summary>
    [ComVisible(true)]
    public class PicFormatOption
    {
    }
}
