using Aspose.Cells;

namespace WorkbookExport3
{
    /// <summary>
    /// The book view record of a binary workbook.
    /// </summary>
    internal class BookViewRecord
    {
        internal BookViewRecord(WorksheetCollection sheets)
        {
        }
    }
}
