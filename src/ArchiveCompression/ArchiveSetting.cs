namespace ArchiveCompression
{
    /// <summary>
    /// When archive entries are compressed.
    /// </summary>
    internal enum ArchiveSetting
    {
        Always,
        Deflate,
        Deflated,
        TarBinFile
    }
}
