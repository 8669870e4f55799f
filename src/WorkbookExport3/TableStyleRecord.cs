namespace WorkbookExport3
{
    /// <summary>
    /// A table style record of a binary workbook.
    /// </summary>
    internal class TableStyleRecord
    {
        internal TableStyleRecord(Aspose.Cells.Tables.TableStyle tableStyle)
        {
        }
    }
}
