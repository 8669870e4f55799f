using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Represents one stop of a gradient fill.
    /// </summary>
    [ComVisible(true)]
    public class GradientStop
    {
        internal GradientStop(GradientStopCollection stops)
        {
        }
    }
}
