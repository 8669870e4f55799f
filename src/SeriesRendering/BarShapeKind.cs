namespace SeriesRendering
{
    /// <summary>
    /// The shape of the bars of a 3-D bar or column series: a box, a pyramid or a cone to a point
    /// or cut at the maximum, or a cylinder.
    /// </summary>
    internal enum BarShapeKind
    {
        Rectangle,
        Pyramid,
        PyramidEx,
        Cylinder,
        Cone,
        CylinderEx
    }
}
