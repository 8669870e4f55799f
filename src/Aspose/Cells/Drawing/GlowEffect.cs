using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Represents the glow effect of a shape or chart element.
    /// </summary>
    [ComVisible(true)]
    public class GlowEffect
    {
    }
}
