namespace WorkbookExport2
{
    /// <summary>
    /// Writes a defined name of a link target.
    /// </summary>
    internal class CommentWriter
    {
        internal CommentWriter(NameModels.Cell2 name)
        {
        }
    }
}
