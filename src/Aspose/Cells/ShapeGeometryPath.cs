using Aspose.Cells.Drawing;

namespace Aspose.Cells
{
    /// <summary>
    /// The geometry of a preset shape.
    /// </summary>
    internal class ShapeGeometryPath
    {
        internal ShapeGeometryPath(AutoShapeType shapeType)
        {
        }
    }
}
