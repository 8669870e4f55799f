using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Specifies the shape of the bars of a 3-D bar or column chart.
    /// </summary>
    [ComVisible(true)]
    public enum Bar3DShapeType
    {
        Box,
        PyramidToPoint,
        PyramidToMax,
        Cylinder,
        ConeToPoint,
        ConeToMax
    }
}
