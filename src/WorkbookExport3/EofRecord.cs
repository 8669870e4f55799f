namespace WorkbookExport3
{
    /// <summary>
    /// The end-of-file record of a binary stream.
    /// </summary>
    internal class EofRecord
    {
        internal EofRecord()
        {
        }
    }
}
