namespace PathSegmentKinds
{
    /// <summary>
    /// The kind of a geometry path segment.
    /// </summary>
    internal enum PathFormat
    {
        msoGeomPathLineTo,
        msoGeomPathEscape,
        NoFill
    }
}
