using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Holds the drawing properties of a chart element: fill, line, effects and 3-D settings.
    /// </summary>
    [ComVisible(true)]
    public class ShapePropertyCollection
    {
        internal ShapePropertyCollection(Aspose.Cells.Charts.Chart chart, object owner, ChartElementKind.ShapeOwnerKind ownerKind)
        {
        }
    }
}
