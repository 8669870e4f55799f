namespace ChartElementKind
{
    /// <summary>
    /// Whether a shape property collection belongs to a series or to a point.
    /// </summary>
    internal enum ShapePropertyType
    {
        SERIES,
        POINT,
        OTHER
    }
}
