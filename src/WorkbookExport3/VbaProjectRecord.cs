namespace WorkbookExport3
{
    /// <summary>
    /// The VBA project record of a binary workbook.
    /// </summary>
    internal class VbaProjectRecord
    {
        internal VbaProjectRecord()
        {
        }
    }
}
