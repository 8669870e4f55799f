using Aspose.Cells;

namespace CommentHost
{
    /// <summary>
    /// Reads the comments of a worksheet.
    /// </summary>
    internal class CommentReader
    {
        internal CommentReader(Worksheet worksheet)
        {
        }
    }
}
