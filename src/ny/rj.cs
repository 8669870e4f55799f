namespace ny
{
    /// <summary>
    /// Writes a query table part.
    /// </summary>
    internal class rj
    {
        internal rj(SpreadsheetExport4.WorkbookPackager packager, Aspose.Cells.QueryTable queryTable)
        {
        }
    }
}
