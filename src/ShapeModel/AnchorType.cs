namespace ShapeModel
{
    /// <summary>
    /// How a shape is anchored in a drawing part: to two cells, to one cell with a size, at an
    /// absolute place (a chart on a chart sheet), or in fractions of a chart (a shape drawn on a
    /// chart).
    /// </summary>
    internal enum AnchorType
    {
        TwoCell,
        OneCell,
        Absolute,
        RelativeSize
    }
}
