using Aspose.Cells;

namespace WorkbookExport3
{
    /// <summary>
    /// The OLE size record of a binary workbook.
    /// </summary>
    internal class OleSizeRecord
    {
        internal OleSizeRecord(CellArea area)
        {
        }
    }
}
