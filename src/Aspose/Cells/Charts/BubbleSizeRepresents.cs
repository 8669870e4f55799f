using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Specifies what the bubble size values of a bubble chart stand for.
    /// </summary>
    [ComVisible(true)]
    public enum BubbleSizeRepresents
    {
        SizeIsArea,
        SizeIsWidth
    }
}
