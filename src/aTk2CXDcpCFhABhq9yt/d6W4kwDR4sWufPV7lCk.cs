namespace aTk2CXDcpCFhABhq9yt
{
    /// <summary>
    /// Writes the XML maps part.
    /// </summary>
    internal class d6W4kwDR4sWufPV7lCk
    {
        internal d6W4kwDR4sWufPV7lCk(SpreadsheetExport4.WorkbookPackager packager)
        {
        }

        internal d6W4kwDR4sWufPV7lCk(Aspose.Cells.Workbook workbook)
        {
        }
    }
}
