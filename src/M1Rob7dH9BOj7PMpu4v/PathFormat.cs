namespace M1Rob7dH9BOj7PMpu4v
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
