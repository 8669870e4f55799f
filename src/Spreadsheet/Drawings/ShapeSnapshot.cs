/*
 * Captures a drawing shape's anchor cell, offsets and size at one moment, keeping a reference to
 * the shape alongside the copied numbers.
 */
using Aspose.Cells.Drawing;

namespace Spreadsheet.Drawings
{
    internal class ShapeSnapshot
    {
        internal Shape Shape;
        internal double Left;
        internal double Top;
        internal double Height;
        internal double Width;
        internal int UpperLeftRow;
        internal int UpperLeftColumn;

        internal ShapeSnapshot(Shape shape)
        {
            this.Shape = shape;
            PlacementType placementType = shape.Placement;
            // The values below are read while placement is forced to Move; the shape's own
            // placement is saved first and put back after reading.
            shape.Placement = PlacementType.Move;
            this.UpperLeftRow = shape.UpperLeftRow;
            this.UpperLeftColumn = shape.UpperLeftColumn;
            this.Left = shape.Left;
            this.Top = shape.Top;
            this.Width = shape.Width;
            this.Height = shape.Height;
            shape.Placement = placementType;
        }
    }
}
