namespace CommentHost
{
    /// <summary>
    /// Reads the comments of a worksheet.
    /// </summary>
    internal class CommentReader
    {
        internal CommentReader(Aspose.Cells.Worksheet worksheet)
        {
        }
    }
}
