using Aspose.Cells;

namespace WorkbookExport2
{
    /// <summary>
    /// Writes the sheets of a workbook.
    /// </summary>
    internal class SheetCollectionWriter
    {
        internal SheetCollectionWriter(WorksheetCollection worksheets)
        {
        }
    }
}
