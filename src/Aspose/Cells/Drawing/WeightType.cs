using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Specifies the weight of a chart line.
    /// </summary>
    [ComVisible(true)]
    public enum WeightType
    {
        HairLine
    }
}
