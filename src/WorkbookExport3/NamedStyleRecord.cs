namespace WorkbookExport3
{
    /// <summary>
    /// A named style record of a binary workbook.
    /// </summary>
    internal class NamedStyleRecord
    {
        internal NamedStyleRecord()
        {
        }
    }
}
