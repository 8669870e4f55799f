namespace k6TA6IHmdw2WrC8DtgG
{
    /// <summary>
    /// The subpaths of a filled path shape.
    /// </summary>
    internal class SubpathList
    {
    }
}
