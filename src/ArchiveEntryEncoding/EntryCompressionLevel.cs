namespace ArchiveEntryEncoding
{
    /// <summary>
    /// The compression level of an archive entry.
    /// </summary>
    internal enum EntryCompressionLevel
    {
        None,
        Best,
        Normal
    }
}
