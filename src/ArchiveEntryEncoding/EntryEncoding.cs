namespace ArchiveEntryEncoding
{
    /// <summary>
    /// The encoding of an archive entry's name.
    /// </summary>
    internal enum EntryEncoding
    {
        Default
    }
}
