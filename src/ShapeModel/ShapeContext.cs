namespace ShapeModel
{
    /// <summary>
    /// A shape being written as drawing XML, with the chart lookup it is written with.
    /// </summary>
    internal class ShapeContext
    {
        internal ShapeContext(ChartLookup lookup, Aspose.Cells.Drawing.Shape shape)
        {
        }
    }
}
