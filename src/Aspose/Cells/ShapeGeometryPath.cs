using Aspose.Cells.Drawing;

namespace Aspose.Cells
{
    /// <summary>
    /// The geometry of a preset shape.
    /// </summary>
    internal class ShapeGeometryPath
    {
        private AutoShapeType shapeType;

        internal ShapeStyleReference Fill = new ShapeStyleReference();
        internal ShapeStyleReference Miter = new ShapeStyleReference();
        internal ShapeStyleReference HeadEnd = new ShapeStyleReference();
        internal ShapeStyleReference TailEnd = new ShapeStyleReference();
        internal ShapeStyleReference LineReference = new ShapeStyleReference();
        internal ShapeStyleReference FillReference = new ShapeStyleReference();
        internal ShapeStyleReference EffectReference = new ShapeStyleReference();
        internal ShapeStyleReference FontReference = new ShapeStyleReference();

        private System.Collections.ArrayList adjustments;

        internal ShapeGeometryPath(AutoShapeType shapeType)
        {
            this.shapeType = shapeType;
        }

        /// <summary>
        /// The adjustment guides of the preset (name and formula), made on first use.
        /// </summary>
        internal System.Collections.ArrayList GetAdjustments()
        {
            if (this.adjustments == null)
            {
                this.adjustments = new System.Collections.ArrayList();
            }
            return this.adjustments;
        }
    }
}
