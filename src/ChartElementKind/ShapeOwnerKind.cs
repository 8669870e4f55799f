namespace ChartElementKind
{
    /// <summary>
    /// The chart element that owns a shape property collection.
    /// </summary>
    internal enum ShapeOwnerKind
    {
        Floor,
        Marker,
        Frame,
        Series,
        Point,
        Axis,
        Line,
        ChartGroup,
        DataTable
    }
}
