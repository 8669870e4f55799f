namespace WorkbookExport2
{
    /// <summary>
    /// Writes one sheet of a workbook.
    /// </summary>
    internal class SheetWriter
    {
        internal SheetWriter()
        {
        }
    }
}
