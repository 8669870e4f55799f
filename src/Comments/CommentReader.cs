namespace Comments
{
    /// <summary>
    /// Reads the comments of a sheet into the store.
    /// </summary>
    internal class CommentReader
    {
        internal CommentReader(WorkbookData.WorkbookStore store)
        {
        }
    }
}
