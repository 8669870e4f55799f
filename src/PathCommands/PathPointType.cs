namespace PathCommands
{
    /// <summary>
    /// The drawing commands of a path program: Close takes no coordinates, MoveTo and LineTo two,
    /// ArcTo four, QuadBezierTo four and CubicBezierTo six.
    /// </summary>
    internal enum PathPointType
    {
        Close = 0,
        MoveTo = 1,
        LineTo = 2,
        ArcTo = 3,
        QuadBezierTo = 4,
        CubicBezierTo = 5
    }
}
