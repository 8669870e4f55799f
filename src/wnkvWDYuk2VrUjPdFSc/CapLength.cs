namespace wnkvWDYuk2VrUjPdFSc
{
    /// <summary>
    /// The length of a line end.
    /// </summary>
    internal enum CapLength
    {
        Short,
        Medium,
        Long
    }
}
