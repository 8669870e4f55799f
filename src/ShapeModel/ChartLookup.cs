namespace ShapeModel
{
    /// <summary>
    /// Finds the charts that the drawing XML of a worksheet refers to.
    /// </summary>
    internal class ChartLookup
    {
    }
}
