namespace clUSRxHgsNAOnuaSvhE
{
    /// <summary>
    /// One segment of a subpath.
    /// </summary>
    internal class PathSegment
    {
    }
}
