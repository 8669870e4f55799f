namespace WorkbookExport3
{
    /// <summary>
    /// The write protection record of a binary workbook.
    /// </summary>
    internal class WriteProtectRecord
    {
        internal WriteProtectRecord(Aspose.Cells.Workbook workbook)
        {
        }
    }
}
