namespace DrawingShapeStyles
{
    /// <summary>
    /// A shape style read from drawing XML: its text body settings and alignment.
    /// </summary>
    internal class ShapeStyle
    {
        // The settings of the shape (text wrap, insets, line and fill) and the alignment of its
        // text.
        internal ShapeProperties.TextBodySettings HpuNTjLia;

        internal CellAlignment.CellAlignmentSettings fdb;
    }
}
